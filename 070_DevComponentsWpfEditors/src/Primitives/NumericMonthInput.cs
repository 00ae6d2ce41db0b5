using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevComponents.WpfEditors;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents month input.
    /// </summary>
    [DesignTimeVisible(false)]
    public class NumericMonthInput : EditorIntegerInput, IDateTimePartInput
    {
        /// <summary>
        /// Creates new instance of the NumericMonthInput.
        /// </summary>
        public NumericMonthInput()
        {
            // The range 1 to 12 matches DateTime.Month, so January is 1, not 0.
            this.MinValue = 1;
            this.MaxValue = 12;
        }

        #region IDateTimePartInput Members

        /// <summary>
        /// Gets the part of the DateTime that input is defined to work with.
        /// </summary>
        eDateTimePart IDateTimePartInput.Part
        {
            get { return eDateTimePart.Month; }
        }

        #endregion
    }
}
