/*
 * Integer range constraint with inclusive bounds. The Cell overload parses the cell's Value text
 * as an int before the range test. The inherited object overload accepts only a boxed int and
 * throws for anything else, including a numeric string.
 */
using Infragistics.Windows.DataPresenter;
using System;
using System.Globalization;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public class Int32CellValueRangeConstraint : CellValueRangeConstraint<int>
    {
        public Int32CellValueRangeConstraint() : this(int.MinValue, int.MaxValue)
        {
        }

        public Int32CellValueRangeConstraint(int minValue, int maxValue) : base(minValue, maxValue)
        {
            // The base constructor has already stored the bounds, and a reversed pair is still
            // refused here.
            if (maxValue < minValue) { throw new ArgumentOutOfRangeException(nameof(maxValue)); }
        }

        public override bool IsValid(Cell cell, out string message)
        {
            if(cell == null)
            {
                message = string.Empty;
                throw new ArgumentNullException(nameof(cell));
            }

            if(cell.Value == null)
            {
                message = "Cell value is null";
                return false;
            }

            int val;

            // int.TryParse uses the current culture and integer style, so a cell holding 3.5 or
            // "12abc" fails here, before the range test.
            if(!int.TryParse(cell.Value.ToString(), out val))
            {
                message = "Unable to parse value from cell";
                return false;
            }

            return IsValid(val, out message);
        }

        public override bool IsValid(int value, out string message)
        {
            if(value < this.MinValue || value > this.MaxValue)
            {
                // With bounds 1 to 10, the value 11 yields "Value 11 is out of range".
                message = String.Format(CultureInfo.CurrentCulture, "Value {0} is out of range", value);
                return false;
            }

            message = string.Empty;
            return true;
        }
    }
}
