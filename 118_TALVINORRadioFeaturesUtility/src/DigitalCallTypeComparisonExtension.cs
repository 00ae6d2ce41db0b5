/*
 * Extension methods on string for digital call types, each forwarding to the shared
 * IDigitalCallTypeComparison held in Comparison. The getter builds a DigitalCallTypeComparison on
 * first read under a lock, and the setter replaces it under the same lock. Any implementation
 * assigned there is used by every later caller, including the field and record extensions.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    public static class DigitalCallTypeComparisonExtension
    {
        private static readonly object _lockObj = new object();

        /// <summary>
        /// The Override Comparison.
        /// </summary>
        private static IDigitalCallTypeComparison _comparison;

        /// <summary>
        /// Gets the digital call type comparison.
        /// </summary>
        public static IDigitalCallTypeComparison Comparison
        {
            get
            {
                if (_comparison == null)
                {
                    // Checked again inside the lock, so two threads that both saw null do not each
                    // create an instance.
                    lock (_lockObj)
                    {
                        if (_comparison == null)
                        {
                            _comparison = new DigitalCallTypeComparison();
                        }
                    }
                }

                return _comparison;
            }
            // Assigning null makes the next read create a new default instance.
            set
            {
                lock (_lockObj)
                {
                    _comparison = value;
                }
            }
        }

        /// <summary>
        /// In the flag-set form, the string is checked against every type in
        /// applicableCallTypeEnums at once, for example GrpCall | PrivCall.
        /// </summary>
        public static bool IsDigitalApplicable(this string callType, DigitalCallTypes applicableCallTypeEnums)
        {
            return Comparison.IsDigitalApplicable(callType, applicableCallTypeEnums);
        }

        public static bool IsDigitalGroupCall(this string callType)
        {
            return Comparison.IsDigitalGroupCall(callType);
        }

        public static bool IsDigitalPrivateCall(this string callType)
        {
            return Comparison.IsDigitalPrivateCall(callType);
        }

        public static bool IsDigitalAllCall(this string callType)
        {
            return Comparison.IsDigitalAllCall(callType);
        }

        public static bool IsDigitalDispatchCall(this string callType)
        {
            return Comparison.IsDigitalDispatchCall(callType);
        }

        public static bool IsDigitalPcCall(this string callType)
        {
            return Comparison.IsDigitalPcCall(callType);
        }

        public static bool IsDigitalSiteCall(this string callType)
        {
            return Comparison.IsDigitalSiteCall(callType);
        }

        public static bool IsDigitalMultiSiteCall(this string callType)
        {
            return Comparison.IsDigitalMultiSiteCall(callType);
        }
    }
}
