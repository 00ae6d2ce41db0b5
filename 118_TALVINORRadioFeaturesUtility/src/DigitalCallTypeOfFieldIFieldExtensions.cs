/*
 * Lets callers ask about a field's digital call type directly. Each method gets the type string
 * through Comparison.GetDigitalCallType for the field and passes it to the matching check on the
 * same shared instance. With the default implementation, a null field raises LegacyCommonException
 * with ArgumentNull, and the type comes from the DU_CALLTYPE sibling of the field.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    public static class DigitalCallTypeOfFieldIFieldExtensions
    {
        /// <summary>
        /// Accepts a flag combination, so one call can test several call types; the key set for the
        /// combination is cached inside the implementation, not here.
        /// </summary>
        public static bool IsInDigitalCall(this IField callField, DigitalCallTypes applicableCallTypeEnums)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalApplicable(
                DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField),
                applicableCallTypeEnums);
        }

        /// <summary>
        /// Every single-type method repeats the read of the call type, so the sibling is resolved
        /// again on each call.
        /// </summary>
        public static bool IsInDigitalGroupCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalGroupCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }

        public static bool IsInDigitalPrivateCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalPrivateCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }

        public static bool IsInDigitalAllCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalAllCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }

        public static bool IsInDigitalDispatchCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalDispatchCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }

        public static bool IsInDigitalPcCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalPcCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }

        public static bool IsInDigitalSiteCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalSiteCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }

        public static bool IsInDigitalMultiSiteCall(this IField callField)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalMultiSiteCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callField));
        }
    }
}
