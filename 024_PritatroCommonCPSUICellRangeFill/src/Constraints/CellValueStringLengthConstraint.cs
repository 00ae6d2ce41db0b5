/*
 * Accepts a value when its text parses as an integer lying between MinLength and MaxLength
 * inclusive; the Cell overload checks the cell's Value the same way. The constructors guarantee 0
 * ≤ MinLength ≤ MaxLength, and the parameterless one allows 0 to int.MaxValue.
 */
using Infragistics.Windows.DataPresenter;
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public class CellValueStringLengthConstraint : ICellValueConstraint
    {
        public CellValueStringLengthConstraint() : this(0, int.MaxValue)
        {
        }

        public CellValueStringLengthConstraint(int minLength, int maxLength)
        {
            if (minLength < 0) { throw new ArgumentOutOfRangeException(nameof(minLength)); }
            if (maxLength < minLength) { throw new ArgumentOutOfRangeException(nameof(maxLength)); }

            this.MinLength = minLength;
            this.MaxLength = maxLength;
        }

        public int MinLength { get; }
        public int MaxLength { get; }

        #region Implementation of ICellValueConstraint

        public bool IsValid(Cell cell, out string message)
        {
            if (cell == null)
            {
                message = string.Empty;
                throw new ArgumentNullException(nameof(cell));
            }

            return IsValid(cell.Value, out message);
        }

        /// <summary>
        /// Null, and text that int.TryParse rejects, both fail with the same message. For example,
        /// with a range of 2 to 5, "3" passes, "7" fails as out of range and "abc" fails as not a
        /// number.
        /// </summary>
        public bool IsValid(object value, out string message)
        {
            if(value == null)
            {
                message = "Value is not a valid number";
                return false;
            }
            int val;
            if (!int.TryParse(value.ToString(), out val))
            {
                message = "Value is not a valid number";
                return false;
            }
            if(val < this.MinLength || val > this.MaxLength)
            {
                message = "Length is out of range";
                return false;
            }

            message = string.Empty;
            return true;

        }

        #endregion
    }
}
