namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Provides a set of predefined date time formats for the DateTimePicker control.
    /// </summary>
    public enum eDateTimePickerFormat
    {
        /// <summary>
        /// Uses custom formatting.
        /// </summary>
        Custom,
        /// <summary>
        /// Sets the DateTimePicker to display the date/time using long format for current culture.
        /// </summary>
        Long,
        /// <summary>
        /// Sets the DateTimePicker to display the date/time using short format for current culture.
        /// </summary>
        Short,
        /// <summary>
        /// Sets the DateTimePicker to display the date using long time format.
        /// </summary>
        LongTime,
        /// <summary>
        /// Sets the DateTimePicker to display the date using short time format.
        /// </summary>
        ShortTime
    }
}
