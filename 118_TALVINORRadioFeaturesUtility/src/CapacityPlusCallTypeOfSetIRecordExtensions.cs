/*
 * Adds the same call-type checks to IRecord, but reads CAPPLUSUCL_CALLTYPE from the record's child
 * field instead of a sibling. Every method goes through the shared comparison instance, so
 * replacing it in CapacityPlusCallTypeComparisonExtension changes these results too. A null record
 * throws InvalidArgument.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class CapacityPlusCallTypeOfSetIRecordExtensions
    {
        /// <summary>
        /// Tests against every flag set in applicableCallTypeEnums, using the per-combination
        /// cached set; the methods below each test a single type.
        /// </summary>
        public static bool IsCapacityPlusCallATypeOf(this IRecord callRecord, CapacityPlusCallTypes applicableCallTypeEnums)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusApplicable(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord), applicableCallTypeEnums);
        }

        /// <summary>
        /// Shares its name with the string extension but binds on IRecord, so the receiver's static
        /// type picks the overload.
        /// </summary>
        public static bool IsCapacityPlusGroupCall(this IRecord callRecord)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusGroupCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord));
        }

        public static bool IsCapacityPlusPrivateCall(this IRecord callRecord)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusPrivateCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord));
        }

        public static bool IsCapacityPlusAllCall(this IRecord callRecord)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusAllCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord));
        }

        public static bool IsCapacityPlusDispatchCall(this IRecord callRecord)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusDispatchCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord));
        }

        public static bool IsCapacityPlusPcCall(this IRecord callRecord)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.IsCapacityPlusPcCall(CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord));
        }
    }
}
