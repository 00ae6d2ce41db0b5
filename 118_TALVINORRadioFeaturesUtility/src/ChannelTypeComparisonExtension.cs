/*
 * Exposes the channel-type checks as extension methods on string, and each one forwards to a
 * single shared IChannelTypeComparison held in a static property. The property creates a
 * ChannelTypeComparison the first time it is read, and its setter can replace that instance. Every
 * extension call, and every other caller of Comparison, then uses whichever instance was assigned
 * last. A result therefore depends on the implementation installed at the moment of the call.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    /// <summary>
    /// The static class for channel type comparison overloads.
    /// </summary>
    public static class ChannelTypeComparisonExtension
    {
        /// <summary>
        /// Guards both the lazy creation in the getter and replacement in the setter, so a creation
        /// cannot overwrite a value that is being assigned at the same time.
        /// </summary>
        private static readonly object _lockObj = new object();

        /// <summary>
        /// The Override Comparison.
        /// </summary>
        private static IChannelTypeComparison _comparison;

        /// <summary>
        /// Gets the Channel type comparison.
        /// </summary>
        public static IChannelTypeComparison Comparison
        {
            get
            {
                // The outer null check skips the lock once an instance exists; the inner check,
                // inside the lock, stops two threads that both saw null from each creating an
                // instance.
                if (_comparison == null)
                {
                    lock (_lockObj)
                    {
                        if (_comparison == null)
                        {
                            _comparison = new ChannelTypeComparison();
                        }
                    }
                }

                return _comparison;
            }
            // Null may be assigned, and the next read then builds a fresh ChannelTypeComparison.
            set
            {
                lock (_lockObj)
                {
                    _comparison = value;
                }
            }
        }

        /// <summary>
        /// Takes a combination of ChannelTypes flags, such as AnalogConv | DigitalConv, and leaves
        /// it to the installed implementation to test the string against the type strings of the
        /// whole combination.
        /// </summary>
        public static bool IsApplicable(this string channelType, ChannelTypes applicableChannelTypeEnums)
        {
            return Comparison.IsApplicable(channelType, applicableChannelTypeEnums);
        }

        public static bool IsAnalogChannel(this string channelType)
        {
            return Comparison.IsAnalogChannel(channelType);
        }

        public static bool Is5ToneChannel(this string channelType)
        {
            return Comparison.Is5ToneChannel(channelType);
        }

        public static bool IsDigitalChannel(this string channelType)
        {
            return Comparison.IsDigitalChannel(channelType);
        }

        public static bool IsCpcChannel(this string channelType)
        {
            return Comparison.IsCpcChannel(channelType);
        }

        public static bool IsLcpChannel(this string channelType)
        {
            return Comparison.IsLcpChannel(channelType);
        }

        public static bool IsCapmaxChannel(this string channelType)
        {
            return Comparison.IsCapmaxChannel(channelType);
        }

        public static bool IsDmmChannel(this string channelType)
        {
            return Comparison.IsDmmChannel(channelType);
        }

        public static bool IsWaveChannel(this string channelType)
        {
            return Comparison.IsWaveChannel(channelType);
        }

        public static bool IsCpcVoiceChannel(this string channelType)
        {
            return Comparison.IsCpcVoiceChannel(channelType);
        }

        public static bool IsCpcDataChannel(this string channelType)
        {
            return Comparison.IsCpcDataChannel(channelType);
        }

        public static bool IsLcpVoiceChannel(this string channelType)
        {
            return Comparison.IsLcpVoiceChannel(channelType);
        }

        public static bool IsLcpDataChannel(this string channelType)
        {
            return Comparison.IsLcpDataChannel(channelType);
        }
    }
}
