/*
 * Default implementation of IDigitalCallTypeComparison: it reads a call's type string from the
 * DU_CALLTYPE list field and tests it either against one fixed DU_CALLTYPE_Lov key or against a
 * set of keys chosen by DigitalCallTypes flags. The static constructor fills
 * DigitalCallTypeEnumStringMap before any member runs. ConvertEnumToStrings splits a flag
 * combination into single bits and looks each one up in that map. IsDigitalApplicable stores the
 * resulting string set in HashCache under a key built from the combination's integer value, so the
 * split runs only on a cache miss.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility.Cache;
    using TALVINOR.RadioFeatures.Consts;
    using Pritatro.Common.LegacyCustomException;

    /// <summary>
    /// Code outside the assembly cannot name this class;
    /// DigitalCallTypeComparisonExtension.Comparison creates an instance the first time it is read.
    /// </summary>
    internal class DigitalCallTypeComparison : IDigitalCallTypeComparison
    {
        /// <summary>
        /// Maps each single DigitalCallTypes flag to the DU_CALLTYPE list key it stands for; the
        /// map is read-only, so ConvertEnumToStrings always reads a fixed table.
        /// </summary>
        public static readonly ReadOnlyDictionary<DigitalCallTypes, string> DigitalCallTypeEnumStringMap;

        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public string GetDigitalCallType(IRecord callRecord)
        {
            // A null record fails here with ArgumentNull naming the parameter, before any child
            // lookup is tried.
            if (callRecord == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "callRecord");
            }

            // Here DU_CALLTYPE is read as a child of the record, whereas the IField overload looks
            // for it as a sibling of the given field.
            return callRecord.GetChildNotNull<IListField>("DU_CALLTYPE").Value;
        }

        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public string GetDigitalCallType(IField callField)
        {
            if (callField == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "callField");
            }

            // Resolves DU_CALLTYPE as a sibling of callField, so a caller holding a field instead
            // of its record still gets the call type.
            return callField.GetSiblingNotNull<IListField>("DU_CALLTYPE").Value;
        }

        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalApplicable(string callType, DigitalCallTypes applicableCallTypeEnums)
        {
            // The key joins the class name with the combination's integer value; for example, an
            // integer value of 6 gives "DigitalCallTypeComparison6". The prefix keeps these
            // entries apart from ChannelTypeComparison's, which use the same HashCache under their
            // own class name, and Invariant keeps the number's text independent of culture.
            string cacheKey = FormattableString.Invariant($"{nameof(DigitalCallTypeComparison)}{(int)applicableCallTypeEnums}");
            HashSet<string> hashSet;

            // On a miss, the combination is split into its strings, handed to HashCache, and the
            // set that HashCache returns is the one used for the comparison.
            if (!HashCache.TryGetHashSet(cacheKey, out hashSet))
            {
                var callTypeStrings = ConvertEnumToStrings(applicableCallTypeEnums);
                hashSet = HashCache.InitializeItemsAndGetHashSet(cacheKey, callTypeStrings);
            }

            // The final decision is left to TypeComparison.Matches over the full set for the
            // combination.
            return TypeComparison.Matches(callType, hashSet);
        }

        /// <summary>
        /// Generate the enumerated type strings according to callTypeEnums
        /// </summary>
        /// <param name="callTypeEnums"></param>
        /// <returns></returns>
        private static List<string> ConvertEnumToStrings(DigitalCallTypes callTypeEnums)
        {
            List<string> callTypeStrings = new List<string>();
            // Working on the int lets the two's-complement bit steps below run; a zero or negative
            // value never enters the loop and yields an empty list.
            var callTypeEnumsValidation = (int)callTypeEnums;

            // Trace for 6 (binary 110): 6 & -6 = 2 is looked up, then 6 & ~2 leaves 4; 4 & -4 = 4
            // is looked up, then 4 & ~4 leaves 0 and the loop ends, so strings come out lowest bit
            // first. A bit with no map entry makes the indexer throw KeyNotFoundException.
            while (callTypeEnumsValidation > 0)
            {
                // Get last set bit: x & -x
                int currentCallTypeValue = callTypeEnumsValidation & -callTypeEnumsValidation;

                // This is now the last digit of callTypeEnumsValidation
                callTypeStrings.Add(DigitalCallTypeEnumStringMap[(DigitalCallTypes)currentCallTypeValue]);

                // Remove the last digit that we have found: Y &= ~Z
                callTypeEnumsValidation &= ~currentCallTypeValue;
            }

            return callTypeStrings;
        }

        /// <summary>
        /// Each single-type check below compares with one fixed key and uses neither the flag map
        /// nor the cache.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is DigitalGrpCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalGroupCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.GRPCALL.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is DigitalPrivateCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalPrivateCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.PRIVCALL.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is AllCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalAllCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is DispatchCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalDispatchCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.DISPATCHER.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is PCCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalPcCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.PC.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is SiteCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalSiteCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.SITECALL.Key);

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1646:DocumentationTextMustBeFollowedByBlankLine",
            Justification = "Doc to be be updated")]
        /// <summary>
        /// Checks if Call type is MultiSiteCall
        /// </summary>
        /// <param name="callType"></param>
        /// <returns></returns>
        [ResolveType(ResolveTypeOptions.PerScopeInstance)]
        public bool IsDigitalMultiSiteCall(string callType) => TypeComparison.Equals(callType, DU_CALLTYPE_Lov.MULTISITECALL.Key);

        /// <summary>
        /// Runs before the first use of the class, so the map is complete before any conversion;
        /// Dictionary.Add throws on a repeated flag, so each flag keeps a single key.
        /// </summary>
        static DigitalCallTypeComparison()

        {
            var dictionary = new Dictionary<DigitalCallTypes, string>();
            dictionary.Add(DigitalCallTypes.GrpCall, DU_CALLTYPE_Lov.GRPCALL.Key);
            dictionary.Add(DigitalCallTypes.PrivCall, DU_CALLTYPE_Lov.PRIVCALL.Key);
            dictionary.Add(DigitalCallTypes.DgtlAllSysCall, DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key);
            dictionary.Add(DigitalCallTypes.Dispatcher, DU_CALLTYPE_Lov.DISPATCHER.Key);
            dictionary.Add(DigitalCallTypes.PC, DU_CALLTYPE_Lov.PC.Key);
            dictionary.Add(DigitalCallTypes.SiteCall, DU_CALLTYPE_Lov.SITECALL.Key);
            dictionary.Add(DigitalCallTypes.MultiSiteCall, DU_CALLTYPE_Lov.MULTISITECALL.Key);

            // The inner dictionary is held only through this wrapper, so its contents cannot
            // change after construction.
            DigitalCallTypeEnumStringMap = new ReadOnlyDictionary<DigitalCallTypes, string>(dictionary);
        }
    }
}
