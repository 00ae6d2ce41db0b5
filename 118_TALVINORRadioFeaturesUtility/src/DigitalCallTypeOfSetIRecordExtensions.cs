/*
 * Record-based counterpart of the field extensions. Each method reads the call type from the whole
 * record through Comparison.GetDigitalCallType(IRecord) and forwards it to the matching check on
 * the shared instance. With the default implementation, the value is the record's DU_CALLTYPE
 * child, and a null record raises LegacyCommonException with ArgumentNull.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    public static class DigitalCallTypeOfSetIRecordExtensions
    {
        /// <summary>
        /// Named differently from the string extension IsDigitalApplicable but tests the same way,
        /// against every flag in applicableCallTypeEnums.
        /// </summary>
        public static bool IsDigitalCallATypeOf(this IRecord callRecord, DigitalCallTypes applicableCallTypeEnums)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalApplicable(
                DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord),
                applicableCallTypeEnums);
        }

        /// <summary>
        /// These methods share their names with the string extensions in
        /// DigitalCallTypeComparisonExtension; the receiver type, IRecord here, decides which one a
        /// call binds to.
        /// </summary>
        public static bool IsDigitalGroupCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalGroupCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }

        public static bool IsDigitalPrivateCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalPrivateCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }

        public static bool IsDigitalAllCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalAllCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }

        public static bool IsDigitalDispatchCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalDispatchCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }

        public static bool IsDigitalPcCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalPcCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }

        public static bool IsDigitalSiteCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalSiteCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }

        public static bool IsDigitalMultiSiteCall(this IRecord callRecord)
        {
            return DigitalCallTypeComparisonExtension.Comparison.IsDigitalMultiSiteCall(DigitalCallTypeComparisonExtension.Comparison.GetDigitalCallType(callRecord));
        }
    }
}
