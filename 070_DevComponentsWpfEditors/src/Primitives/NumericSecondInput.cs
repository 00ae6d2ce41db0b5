using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevComponents.WpfEditors;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the numeric second input in date/time input.
    /// </summary>
    [DesignTimeVisible(false)]
    public class NumericSecondInput : EditorIntegerInput, IDateTimePartInput
    {
        /// <summary>
        /// Creates new instance of the NumericSecondInput.
        /// </summary>
        public NumericSecondInput()
        {
            // The range 0 to 59 matches DateTime seconds, and the value is shown without
            // conversion.
            this.MinValue = 0;
            this.MaxValue = 59;
        }

        #region IDateTimePartInput Members

        /// <summary>
        /// Gets the part of the DateTime that input is defined to work with.
        /// </summary>
        eDateTimePart IDateTimePartInput.Part
        {
            get { return eDateTimePart.Second; }
        }

        #endregion
    }
}
