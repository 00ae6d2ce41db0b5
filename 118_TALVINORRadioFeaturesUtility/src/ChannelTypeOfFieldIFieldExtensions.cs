/*
 * Answers channel-type questions about a field instead of a ready string. Each method first asks
 * ChannelTypeComparisonExtension.Comparison for the channel type of the field, then passes that
 * string to the matching check on the same property. With the default ChannelTypeComparison, the
 * type is read from the CP_PERSTYPE list field found through GetSiblingNotNull on the given field.
 * A null field there raises LegacyCommonException with ArgumentNull before any comparison runs.
 * Replacing the instance in ChannelTypeComparisonExtension.Comparison changes both the lookup and
 * the check that these methods use.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    public static class ChannelTypeOfFieldIFieldExtensions
    {
        /// <summary>
        /// In the flag-set variant, the field's channel type is tested against every flag in
        /// applicableChannelTypeEnums in one call, so a caller can pass AnalogConv | DigitalConv
        /// instead of making two single-type calls.
        /// </summary>
        public static bool IsInChannel(this IField channelField, ChannelTypes applicableChannelTypeEnums)
        {
            return ChannelTypeComparisonExtension.Comparison.IsApplicable(
                ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField),
                applicableChannelTypeEnums);
        }

        /// <summary>
        /// Each single-type method below follows the same two steps: read the type from the field,
        /// then compare it with one fixed CP_PERSTYPE list key through the shared instance.
        /// </summary>
        public static bool IsInAnalogChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsAnalogChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsIn5ToneChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.Is5ToneChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInDigitalChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsDigitalChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInCpcChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCpcChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInLcpChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsLcpChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInCapmaxChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCapmaxChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInDmmChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsDmmChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInWaveChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsWaveChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInCpcVoiceChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCpcVoiceChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInCpcDataChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCpcDataChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        public static bool IsInLcpVoiceChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsLcpVoiceChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }

        /// <summary>
        /// No method in this class caches anything, so the channel type is looked up again on every
        /// call.
        /// </summary>
        public static bool IsInLcpDataChannel(this IField channelField)
        {
            return ChannelTypeComparisonExtension.Comparison.IsLcpDataChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(channelField));
        }
    }
}
