/*
 * Exposes the call-type checks as string extension methods that all forward to one shared
 * ICapacityPlusCallTypeComparison, which the IField and IRecord extension classes also use. The
 * instance is created lazily on first read and can be swapped through the setter.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class CapacityPlusCallTypeComparisonExtension
    {
        private static ICapacityPlusCallTypeComparison _comparison;
        public static ICapacityPlusCallTypeComparison Comparison
        {
            get
            {
                // The unlocked test skips the lock once an instance exists, and the locked retest
                // stops two first readers from each creating one.
                if (null == _comparison)
                {
                    lock (_lockObj)
                    {
                        if (null == _comparison)
                        {
                            _comparison = new CapacityPlusCallTypeComparison();
                        }
                    }
                }
                return _comparison;
            }

            // Assigning replaces the instance for every later call; assigning null makes the next
            // read create a new default.
            set
            {
                lock (_lockObj)
                {
                    _comparison = value;
                }
            }
        }

        public static bool IsCapacityPlusApplicable(this string callType, CapacityPlusCallTypes applicableCallTypeEnums)
        {
            return Comparison.IsCapacityPlusApplicable(callType, applicableCallTypeEnums);
        }

        public static bool IsCapacityPlusGroupCall(this string callType)
        {
            return Comparison.IsCapacityPlusGroupCall(callType);
        }

        public static bool IsCapacityPlusPrivateCall(this string callType)
        {
            return Comparison.IsCapacityPlusPrivateCall(callType);
        }

        public static bool IsCapacityPlusAllCall(this string callType)
        {
            return Comparison.IsCapacityPlusAllCall(callType);
        }

        public static bool IsCapacityPlusDispatchCall(this string callType)
        {
            return Comparison.IsCapacityPlusDispatchCall(callType);
        }

        public static bool IsCapacityPlusPcCall(this string callType)
        {
            return Comparison.IsCapacityPlusPcCall(callType);
        }

        /// <summary>
        /// Guards both the lazy creation and the setter.
        /// </summary>
        private static readonly object _lockObj = new object();
    }
}
