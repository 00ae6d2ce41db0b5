namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Specifies the hour period.
    /// </summary>
    public enum eHourPeriod
    {
        /// <summary>
        /// Specifies AM period.
        /// </summary>
        AM,
        /// <summary>
        /// Specifies PM period.
        /// </summary>
        PM
    }
}
