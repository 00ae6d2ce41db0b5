namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    /// <summary>
    /// Enumeration to represent the order of an extended cell range
    /// </summary>
    public enum CellRangeOrder
    {
        /// <summary>
        /// The ascending
        /// </summary>
        Ascending,

        /// <summary>
        /// The descending
        /// </summary>
        Descending,

        /// <summary>
        /// The undefined
        /// </summary>
        Undefined
    }
}
