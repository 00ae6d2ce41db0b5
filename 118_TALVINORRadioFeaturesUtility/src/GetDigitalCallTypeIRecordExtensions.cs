namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    /// <summary>
    /// Reads the record's call type through the replaceable Comparison, not directly.
    /// </summary>
    public static class GetDigitalCallTypeIRecordExtensions
    {
        /// <summary>
        /// Get the DU_CALLTYPE enum of the given record
        /// </summary>
        /// <param name="callRecord"></param>
        /// <returns></returns>
        public static string GetDigitalCallType(this IRecord callRecord)
        {
            // The value comes from the record's own DU_CALLTYPE child.
            return DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord);
        }
    }
}
