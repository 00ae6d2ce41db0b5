/*
 * Lets an IField return its sibling CAPPLUSUCL_CALLTYPE value through the shared comparison
 * instance; null throws InvalidArgument.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class GetCapacityPlusCallTypeIFieldExtensions
    {
        public static string GetCapacityPlusCallType(this IField callField)
        {
            return CapacityPlusCallTypeComparisonExtension.Comparison.GetCapacityPlusCallType(callField);
        }
    }
}
