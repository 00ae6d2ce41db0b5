using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevComponents.WpfEditors;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the numeric day input in date/time input.
    /// </summary>
    [DesignTimeVisible(false)]
    public class NumericDayInput : EditorIntegerInput, IDateTimePartInput
    {
        /// <summary>
        /// Creates new instance of the NumericDayInput.
        /// </summary>
        public NumericDayInput()
        {
            // The range is fixed at 1 to 31 for every month. This input by itself accepts 31
            // regardless of which month is being edited.
            this.MinValue = 1;
            this.MaxValue = 31;
        }

        /// <summary>
        /// Gets the Part of the DateTime that input is defined to work with.
        /// </summary>
        public eDateTimePart Part
        {
            get { return eDateTimePart.Day; }
        }
    }
}
