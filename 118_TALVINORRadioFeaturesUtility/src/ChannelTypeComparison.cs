namespace TALVINOR.RadioFeatures.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using BL.Utility.Cache;
    using TALVINOR.RadioFeatures.Consts;
    using Pritatro.Common.LegacyCustomException;

    /// <summary>
    /// Maps a conventional personality's channel type, CP_PERSTYPE, to its list value and tests it
    /// against one value or a flag set of allowed values.
    /// </summary>
    internal class ChannelTypeComparison : IChannelTypeComparison
    {
        /// <summary>
        /// One entry per single-bit ChannelTypes value. The bit walk indexes this map directly, so
        /// a flag added to ChannelTypes must be added here too, or any request that includes it
        /// throws.
        /// </summary>
        public static readonly ReadOnlyDictionary<ChannelTypes, string> ChannelTypeEnumStringMap;

        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public string GetChannelType(IRecord conventionalPersonality)
        {
            // A null personality is rejected before the child lookup so the error names the
            // argument.
            if (conventionalPersonality == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "conventionalPersonality");
            }

            // The personality record must own a CP_PERSTYPE list child; GetChildNotNull is used
            // rather than a lookup that could return null.
            return conventionalPersonality.GetChildNotNull<IListField>("CP_PERSTYPE").Value;
        }

        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public string GetChannelType(IField channelField)
        {
            // A null field is rejected up front so the error names the argument.
            if (channelField == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "channelField");
            }

            // The channel type is read from the CP_PERSTYPE sibling of the field, which ties any
            // field of a personality to that personality's type.
            return channelField.GetSiblingNotNull<IListField>("CP_PERSTYPE").Value;
        }

        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsApplicable(string channelType, ChannelTypes applicableChannelTypeEnums)
        {
            // The key holds the class name and the integer flag value, so it stays apart from
            // call-type entries with the same number. Invariant formatting keeps the key the same
            // under any culture.
            string cacheKey = FormattableString.Invariant($"{nameof(ChannelTypeComparison)}{(int)applicableChannelTypeEnums}");
            HashSet<string> hashSet;

            // The list of strings is built only on a cache miss, and later calls with the same
            // flags reuse the stored set.
            if (!HashCache.TryGetHashSet(cacheKey, out hashSet))
            {
                var channelTypeStrings = ConvertEnumToStrings(applicableChannelTypeEnums);
                hashSet = HashCache.InitializeItemsAndGetHashSet(cacheKey, channelTypeStrings);
            }

            // A channel type matches when it is in the allowed set; the exact matching rule
            // belongs to TypeComparison.Matches.
            return TypeComparison.Matches(channelType, hashSet);
        }

        /// <summary>
        /// Generate the enumerated type strings according to channelTypeEnums
        /// </summary>
        /// <param name="channelTypeEnums"></param>
        /// <returns></returns>
        private static List<string> ConvertEnumToStrings(ChannelTypes channelTypeEnums)
        {
            // Zero flags produce an empty list, and so a set that matches nothing.
            List<string> channelTypeStrings = new List<string>();
            var channelTypeEnumsValidation = (int)channelTypeEnums;

            // Each pass removes the lowest set bit. For example, 6 (binary 110) adds the string
            // for 2, then the one for 4, then stops at 0.
            while (channelTypeEnumsValidation > 0)
            {
                // Get last set bit: x & -x
                int currentChannelTypeValue = channelTypeEnumsValidation & -channelTypeEnumsValidation;

                // This is now the last digit of channelTypeEnumsValidation
                channelTypeStrings.Add(ChannelTypeEnumStringMap[(ChannelTypes)currentChannelTypeValue]);

                // Remove the last digit that we have found: Y &= ~Z
                channelTypeEnumsValidation &= ~currentChannelTypeValue;
            }

            return channelTypeStrings;
        }

        /// <summary>
        /// This attribute comes before the doc comment, so that text is not attached to the member
        /// as XML documentation; the same holds for the checks below.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel is Analog or not.
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for analog channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsAnalogChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.ANLGCONV.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel is Select5 or not.
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for Select5 channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool Is5ToneChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.SELECT5.Key);

        /// <summary>
        /// Only DGTLCONV6PT25 counts as digital here. The other personality types below that are
        /// not analog each need their own check.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel is Digital or not.
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for Digital channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.DGTLCONV6PT25.Key);

        /// <summary>
        /// CPC means CAPPLUSSYSCONV only. The CPC voice and data types have separate checks and do
        /// not match this one.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel type is CPC Channel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for CPC channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsCpcChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key);

        /// <summary>
        /// LCP means LINKEDCAPPLUSSYSCONV only. The LCP voice and data types are tested by their
        /// own methods.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel type is LCP Channel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for LCP channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsLcpChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key);

        /// <summary>
        /// The Capmax check compares against DMR3TRUNKING.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel type is Capmax Channel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for Capmax Channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsCapmaxChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.DMR3TRUNKING.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel is DMM or not.
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It return true for DMM channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDmmChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.DMM.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if channel is Wave Channel or not.
        /// </summary>
        /// <param name="channelType">Channel Type</param>
        /// <returns>It returns true for Wave Channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsWaveChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.WAVE.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Channel type is CPCVoiceChannel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for CPC Voice Channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsCpcVoiceChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Channel type is CPCDataChannel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for CPC Data Channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsCpcDataChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Channel type is LCPVoiceChannel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for LCP Voice Channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsLcpVoiceChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Channel type is LCPDataChannel
        /// </summary>
        /// <param name="channelType">Channel type</param>
        /// <returns>It returns true for LCP Data Channel else false.</returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsLcpDataChannel(string channelType) => TypeComparison.Equals(channelType, CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key);

        /// <summary>
        /// Filled once, before first use. Each enum flag maps to exactly one CP_PERSTYPE key, and
        /// Add throws if a flag appears twice.
        /// </summary>
        static ChannelTypeComparison()
        {
            var dictionary = new Dictionary<ChannelTypes, string>();
            dictionary.Add(ChannelTypes.AnalogConv, CP_PERSTYPE_Lov.ANLGCONV.Key);
            dictionary.Add(ChannelTypes.Select5, CP_PERSTYPE_Lov.SELECT5.Key);
            dictionary.Add(ChannelTypes.DigitalConv, CP_PERSTYPE_Lov.DGTLCONV6PT25.Key);
            dictionary.Add(ChannelTypes.CapPlus, CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key);
            dictionary.Add(ChannelTypes.LinkedCapPlus, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key);
            dictionary.Add(ChannelTypes.Capmax, CP_PERSTYPE_Lov.DMR3TRUNKING.Key);
            dictionary.Add(ChannelTypes.Dmm, CP_PERSTYPE_Lov.DMM.Key);
            dictionary.Add(ChannelTypes.Wave, CP_PERSTYPE_Lov.WAVE.Key);
            dictionary.Add(ChannelTypes.CpcVoice, CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key);
            dictionary.Add(ChannelTypes.CpcData, CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key);
            dictionary.Add(ChannelTypes.LcpVoice, CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key);
            dictionary.Add(ChannelTypes.LcpData, CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key);
            dictionary.Add(ChannelTypes.NBDTMF, nameof(ChannelTypes.NBDTMF));
            dictionary.Add(ChannelTypes.ForData, nameof(ChannelTypes.ForData));
            dictionary.Add(ChannelTypes.AnalogRepeaterOrTrunking, nameof(ChannelTypes.AnalogRepeaterOrTrunking));
            dictionary.Add(ChannelTypes.TorlalioTrbo, nameof(ChannelTypes.TorlalioTrbo));
            dictionary.Add(ChannelTypes.Talkaround, nameof(ChannelTypes.Talkaround));
            dictionary.Add(ChannelTypes.Normal, nameof(ChannelTypes.Normal));
            dictionary.Add(ChannelTypes.IdentificationRecordApply, nameof(ChannelTypes.IdentificationRecordApply));
            dictionary.Add(ChannelTypes.IMPRESS2, nameof(ChannelTypes.IMPRESS2));
            dictionary.Add(ChannelTypes.FourCharCAI, nameof(ChannelTypes.FourCharCAI));
            dictionary.Add(ChannelTypes.DIGITAL, nameof(ChannelTypes.DIGITAL));
            dictionary.Add(ChannelTypes.ConventionalRepeater, nameof(ChannelTypes.ConventionalRepeater));
            dictionary.Add(ChannelTypes.Digitalphase1, nameof(ChannelTypes.Digitalphase1));
            dictionary.Add(ChannelTypes.CHANNEL_NXDN_CAPMAX, nameof(ChannelTypes.CHANNEL_NXDN_CAPMAX));
            dictionary.Add(ChannelTypes.CHANNEL_NXDN, nameof(ChannelTypes.CHANNEL_NXDN));
            dictionary.Add(ChannelTypes.ApplyWithoutTransferPermitted, nameof(ChannelTypes.ApplyWithoutTransferPermitted));
            dictionary.Add(ChannelTypes.AnalogTranspond, nameof(ChannelTypes.AnalogTranspond));
            dictionary.Add(ChannelTypes.AllFeaturesForData, nameof(ChannelTypes.AllFeaturesForData));
            dictionary.Add(ChannelTypes.SmartZone, nameof(ChannelTypes.SmartZone));
            dictionary.Add(ChannelTypes.Digitalphase2, nameof(ChannelTypes.Digitalphase2));

            // Wrapping the local dictionary keeps callers from editing the public map.
            ChannelTypeEnumStringMap = new ReadOnlyDictionary<ChannelTypes, string>(dictionary);
        }
    }
}
