using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the numeric day of year input in date/time input.
    /// </summary>
    [DesignTimeVisible(false)]
    public class NumericDayOfYearInput : EditorIntegerInput, IDateTimePartInput
    {
        /// <summary>
        /// Creates new instance of the NumericDayOfYearInput.
        /// </summary>
        public NumericDayOfYearInput()
        {
            // The upper bound of 366 covers leap years. In a common year the last day is 365, and
            // this range alone does not enforce that.
            this.MinValue = 1;
            this.MaxValue = 366;
        }

        #region IDateTimePartInput Members

        /// <summary>
        /// Gets the part of the DateTime that input is defined to work with.
        /// </summary>
        eDateTimePart IDateTimePartInput.Part
        {
            get { return eDateTimePart.DayOfYear; }
        }

        #endregion
    }
}
