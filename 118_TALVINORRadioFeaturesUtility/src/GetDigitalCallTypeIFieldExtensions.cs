namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    /// <summary>
    /// Reads the field's call type through the replaceable Comparison, not directly.
    /// </summary>
    public static class GetDigitalCallTypeIFieldExtensions
    {
        /// <summary>
        /// Get the DU_CALLTYPE enum of the given set or field
        /// </summary>
        /// <param name="callField"></param>
        /// <returns></returns>
        public static string GetDigitalCallType(this IField callField)
        {
            // The value comes from the DU_CALLTYPE sibling of the field.
            return DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField);
        }
    }
}
