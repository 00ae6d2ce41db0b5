namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Specifies the display format of the year part of the date.
    /// </summary>
    public enum eYearDisplayFormat
    {
        /// <summary>
        /// Uses 4 digits to display the year (for example 2009).
        /// </summary>
        FourDigit,
        /// <summary>
        /// Uses 2 digits to display the year.
        /// </summary>
        TwoDigit,
        /// <summary>
        /// Uses 1 digit to display the year.
        /// </summary>
        OneDigit
    }
}
