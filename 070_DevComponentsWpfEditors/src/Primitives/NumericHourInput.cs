using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevComponents.WpfEditors;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the numeric hour input in date/time input.
    /// </summary>
    [DesignTimeVisible(false)]
    public class NumericHourInput : EditorIntegerInput, IDateTimePartInput
    {
        /// <summary>
        /// Creates new instance of the NumericHourInput.
        /// </summary>
        public NumericHourInput()
        {
            // Value is always stored as 0 to 23, even when Is24HourFormat is false. The 12 hour
            // form is applied only when measuring and rendering.
            this.MinValue = 0;
            this.MaxValue = 23;
        }

        private bool _Is24HourFormat = true;
        /// <summary>
        /// Gets or sets whether the input will use 24 hour format.
        /// </summary>
        public bool Is24HourFormat
        {
            get { return _Is24HourFormat; }
            set
            {
                // Only a real change triggers re-layout, because the 12 hour text can differ in
                // width (13 shows as 1).
                if (_Is24HourFormat != value)
                {
                    _Is24HourFormat = value;
                    OnIs24HourFormatChanged();
                }
            }
        }

        /// <summary>
        /// Called when the 24 hour format has changed.
        /// </summary>
        private void OnIs24HourFormatChanged()
        {
            // Both calls are needed because the measured width and the drawn digits change
            // together.
            this.InvalidateMeasure();
            this.InvalidateVisual();
        }

        /// <summary>
        /// Gets the value to be used for rendering.
        /// </summary>
        protected override int? GetRenderValue()
        {
            return GetDisplayValue();
        }
        /// <summary>
        /// Gets the value to be used for measure.
        /// </summary>
        protected override int? GetMeasureValue()
        {
            return GetDisplayValue();
        }
        /// <summary>
        /// Gets the value to be displayed.
        /// </summary>
        private int? GetDisplayValue()
        {
            int? value = this.Value;
            // Null stays null, and in 24 hour mode the stored value is shown as is. In 12 hour
            // mode, 0 shows 12, 13 shows 1, 23 shows 11, and 12 stays 12.
            if (value == null || this.Is24HourFormat)
                return value;
            if (value == 0)
                return 12;
            else if (value > 12)
                return this.Value.Value - 12;
            return value;
        }

        /// <summary>
        /// Gets the period AM or PM.
        /// </summary>
        [Browsable(false)]
        public eHourPeriod Period
        {
            get
            {
                int? value = this.Value;
                // A null Value compares false, so an empty input reports AM.
                return (value >= 12 ? eHourPeriod.PM : eHourPeriod.AM);
            }
        }

        /// <summary>
        /// Validates the new input stack agains the user input.
        /// </summary>
        protected override bool ValidateNewInputStack(string s)
        {
            if (!_Is24HourFormat && s.Length > 0)
            {
                int value = 0;
                if (int.TryParse(s, out value) && value < 0 && value > 24)
                    return false;
            }
            return base.ValidateNewInputStack(s);
        }

        #region IDateTimePartInput Members

        /// <summary>
        /// Gets the part of the DateTime that input is defined to work with.
        /// </summary>
        eDateTimePart IDateTimePartInput.Part
        {
            get { return eDateTimePart.Hour; }
        }

        #endregion
    }
}
