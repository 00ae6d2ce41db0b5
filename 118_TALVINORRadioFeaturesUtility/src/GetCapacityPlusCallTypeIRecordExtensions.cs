/*
 * Lets an IRecord return its child CAPPLUSUCL_CALLTYPE value through the shared comparison
 * instance; null throws InvalidArgument.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class GetCapacityPlusCallTypeIRecordExtensions
    {
        public static string GetCapacityPlusCallType(this IRecord callRecord)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callRecord);
        }
    }
}
