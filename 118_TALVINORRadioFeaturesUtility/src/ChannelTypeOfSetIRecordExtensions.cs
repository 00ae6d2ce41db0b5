/*
 * Answers channel type questions about a conventional personality record as extension methods.
 * Each check first reads the record's type string through
 * ChannelTypeComparisonExtension.Comparison.GetChannelType and then hands that string to the
 * matching test on the same comparer. The one exception is the overload taking name/value pairs,
 * which goes through FieldValueRelatedUtil. That overload compares the type string with each
 * pair's key, so it needs no flag bit for the type. Whatever comparer is held in
 * ChannelTypeComparisonExtension.Comparison decides both how the type is read and how it is
 * tested.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    /// <summary>
    /// Channel-type checks made on a conventional personality record. Each reads the record's
    /// CP_PERSTYPE child, then compares it through the shared Comparison.
    /// </summary>
    public static class ChannelTypeOfSetIRecordExtensions
    {
        /// <summary>
        /// True when the personality's channel type is among the flags set. An empty flag set
        /// gives false, and a null record throws.
        /// </summary>
        public static bool IsChannelATypeOf(this IRecord conventionalPersonality, ChannelTypes applicableChannelTypeEnums)
        {
            // Both calls use the same Comparison instance, so the type is read and tested by one
            // implementation.
            return ChannelTypeComparisonExtension.Comparison.IsApplicable(
                ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality),
                applicableChannelTypeEnums);
        }

        /// <summary>
        /// True when the personality's channel type is one of the given CP_PERSTYPE values.
        /// </summary>
        public static bool IsChannelATypeOf(this IRecord conventionalPersonality, System.Collections.Generic.KeyValuePair<string, int?>[] personalityTypes)
        {
            // Skips the flag mapping. FieldValueRelatedUtil matches the type string against each
            // pair's key by ordinal, case-sensitive equality and ignores the int value. An empty
            // array gives false.
            return FieldValueRelatedUtil.ChannelField_Applicable(conventionalPersonality, personalityTypes);
        }

        /// <summary>
        /// Every check below calls GetChannelType again on each call. Code that tests one record
        /// for several types can read the type once and call Comparison's tests directly.
        /// </summary>
        public static bool IsAnalogChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsAnalogChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool Is5ToneChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.Is5ToneChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsDigitalChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsDigitalChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsCpcChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCpcChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsLcpChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsLcpChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsCapmaxChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCapmaxChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsDmmChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsDmmChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsWaveChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsWaveChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        /// <summary>
        /// CPC and LCP voice and data have their own tests here and their own bits in ChannelTypes,
        /// next to the broader IsCpcChannel and IsLcpChannel.
        /// </summary>
        public static bool IsCpcVoiceChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCpcVoiceChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsCpcDataChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsCpcDataChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsLcpVoiceChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsLcpVoiceChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }

        public static bool IsLcpDataChannel(this IRecord conventionalPersonality)
        {
            return ChannelTypeComparisonExtension.Comparison.IsLcpDataChannel(ChannelTypeComparisonExtension.Comparison.GetChannelType(conventionalPersonality));
        }
    }
}
