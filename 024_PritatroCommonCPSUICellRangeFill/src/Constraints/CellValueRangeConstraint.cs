/*
 * Abstract base that stores a minimum and maximum of TValue. Subclasses decide how a Cell or a
 * typed value is judged against these bounds. The untyped overload only forwards values that
 * already have the right type.
 */
using Infragistics.Windows.DataPresenter;
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public abstract class CellValueRangeConstraint<TValue> : ICellValueRangeConstraint<TValue>
    {

        public TValue MinValue { get; }
        public TValue MaxValue { get; }

        protected CellValueRangeConstraint(TValue minValue, TValue maxValue)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }

        #region Implementation of ICellValueConstraint

        public abstract bool IsValid(Cell cell, out string message);

        public bool IsValid(object value, out string message)
        {
            // Null, and every value of another type, fails this test, so it throws
            // ArgumentException instead of returning false; a boxed int passes when TValue is int.
            if (!(value is TValue))
            {
                throw new ArgumentException("Invalid type", nameof(value), new InvalidCastException());
            }
            return IsValid((TValue)value, out message);
        }

        public abstract bool IsValid(TValue value, out string message);

        #endregion
    }
}
