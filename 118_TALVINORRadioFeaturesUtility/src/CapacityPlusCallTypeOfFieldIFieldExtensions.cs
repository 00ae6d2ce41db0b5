/*
 * Adds call-type checks to IField. Each method first reads the CAPPLUSUCL_CALLTYPE value from the
 * field's sibling through the shared comparison instance, then passes that string to the matching
 * check on the same instance. A null callField throws InvalidArgument before any check runs.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class CapacityPlusCallTypeOfFieldIFieldExtensions
    {
        /// <summary>
        /// True when the sibling's value is among the strings for the flags set in
        /// applicableCallTypeEnums; that string set is cached per flag combination.
        /// </summary>
        public static bool IsInCapacityPlusCall(this IField callField, CapacityPlusCallTypes applicableCallTypeEnums)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusApplicable(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField), applicableCallTypeEnums);
        }

        /// <summary>
        /// The single-type methods below follow the same read-then-compare path, each against one
        /// fixed list key.
        /// </summary>
        public static bool IsInCapacityPlusGroupCall(this IField callField)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusGroupCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField));
        }

        public static bool IsInCapacityPlusPrivateCall(this IField callField)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusPrivateCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField));
        }

        public static bool IsInCapacityPlusAllCall(this IField callField)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusAllCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField));
        }

        public static bool IsInCapacityPlusDispatchCall(this IField callField)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusDispatchCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField));
        }

        public static bool IsInCapacityPlusPcCall(this IField callField)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusPcCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField));
        }
    }
}
