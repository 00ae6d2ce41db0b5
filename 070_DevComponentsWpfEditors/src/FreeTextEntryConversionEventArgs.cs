using System;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Event data for converting text typed in free-text entry into the control's value. A handler
    /// that converts the text sets ControlValue and ValueConverted.
    /// </summary>
    public class FreeTextEntryConversionEventArgs : EventArgs
    {
        public FreeTextEntryConversionEventArgs(string valueEntered)
        {
            ValueEntered = valueEntered;
        }

        /// <summary>
        /// Gets the text that was typed.
        /// </summary>
        public string ValueEntered { get; private set; }

        /// <summary>
        /// Gets or sets the value converted from the text.
        /// </summary>
        public object ControlValue { get; set; }

        /// <summary>
        /// Gets or sets whether the handler converted the text.
        /// </summary>
        public bool ValueConverted { get; set; }
    }
}
