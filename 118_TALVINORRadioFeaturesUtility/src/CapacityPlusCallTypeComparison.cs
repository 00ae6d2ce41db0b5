/*
 * Maps call-type flag values to the string keys stored in a CAPPLUSUCL_CALLTYPE list field, and
 * tests a call's stored key against them. The static constructor builds the flag-to-string table
 * once. IsCapacityPlusApplicable splits a combined flag value into single bits, looks each one up
 * in that table and caches the resulting set in HashCache, so a repeated combination skips the
 * conversion. The single-type checks each compare against one list key. The two
 * GetCapacityPlusCallType overloads read the stored key from a record's child field or from a
 * field's sibling.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BL.Core.Interface;
using BL.Utility.Cache;
using Pritatro.Common.LegacyCustomException;

using TALVINOR.RadioFeatures.Consts;

using static System.FormattableString;

namespace TALVINOR.RadioFeatures.Utility
{
    internal class CapacityPlusCallTypeComparison : ICapacityPlusCallTypeComparison
    {
        public static readonly ReadOnlyDictionary<CapacityPlusCallTypes, string> CapacityPlusCallTypeEnumStringMap;

        static CapacityPlusCallTypeComparison()
        {
            var enumStringMap = new Dictionary<CapacityPlusCallTypes, string>();
            enumStringMap.Add(CapacityPlusCallTypes.CapacityPlusGroupCall, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key);
            enumStringMap.Add(CapacityPlusCallTypes.CapacityPlusPrivateCall, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key);
            enumStringMap.Add(CapacityPlusCallTypes.CapacityPlusAllCall, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key);
            enumStringMap.Add(CapacityPlusCallTypes.CapacityPlusDispatchCall, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDISPATCHER.Key);
            enumStringMap.Add(CapacityPlusCallTypes.CapacityPlusPCCall, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key);
            // From here on, the stored string is the member's own name rather than a list key.
            enumStringMap.Add(CapacityPlusCallTypes.TextMessage, nameof(CapacityPlusCallTypes.TextMessage));
            enumStringMap.Add(CapacityPlusCallTypes.ManualDial, nameof(CapacityPlusCallTypes.ManualDial));
            enumStringMap.Add(CapacityPlusCallTypes.DataCall, nameof(CapacityPlusCallTypes.DataCall));
            enumStringMap.Add(CapacityPlusCallTypes.TelephoneCall, nameof(CapacityPlusCallTypes.TelephoneCall));
            enumStringMap.Add(CapacityPlusCallTypes.EmergencyAlarm, nameof(CapacityPlusCallTypes.EmergencyAlarm));
            CapacityPlusCallTypeEnumStringMap = new ReadOnlyDictionary<CapacityPlusCallTypes, string>(enumStringMap);
        }

        /// <summary>
        /// A null record throws InvalidArgument; otherwise the result is the Value of the record's
        /// child list field CAPPLUSUCL_CALLTYPE.
        /// </summary>
        public string GetCapacityPlusCallType(IRecord callRecord)
        {
            if (null == callRecord)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidArgument, nameof(callRecord));
            }

            return callRecord.GetChildNotNull<IListField>("CAPPLUSUCL_CALLTYPE").Value;
        }

        /// <summary>
        /// Same as the record overload, except that the list field is looked up as a sibling of
        /// callField.
        /// </summary>
        public string GetCapacityPlusCallType(IField callField)
        {
            if (null == callField)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidArgument, nameof(callField));
            }

            return callField.GetSiblingNotNull<IListField>("CAPPLUSUCL_CALLTYPE").Value;
        }

        public bool IsCapacityPlusApplicable(string callType, CapacityPlusCallTypes applicableCallTypeEnums)
        {
            // There is one cache entry per combination: a combined value of 6 gives the key
            // "CapacityPlusCallTypeComparison6".
            string key = Invariant($"{nameof(CapacityPlusCallTypeComparison)}{(int)applicableCallTypeEnums}");
            HashSet<string> callTypes;
            if (!HashCache.TryGetHashSet(key, out callTypes))
            {
                // On a miss the strings are built and stored, and the set the cache returns is the
                // one matched below.
                List<string> callTypeStrings = ConvertEnumToStrings(applicableCallTypeEnums);
                callTypes = HashCache.InitializeItemsAndGetHashSet(key, callTypeStrings);
            }

            return TypeComparison.Matches(callType, callTypes);
        }

        /// <summary>
        /// Walks the set bits from lowest to highest. For 6 (binary 110), the first pass isolates
        /// 2, clearing it leaves 4, and the second pass isolates 4. A bit with no entry in the map
        /// makes the indexer throw KeyNotFoundException, and a value of 0 or less returns an empty
        /// list.
        /// </summary>
        private static List<string> ConvertEnumToStrings(CapacityPlusCallTypes callTypeEnums)
        {
            List<string> callTypes = new List<string>();
            int remaining = (int)callTypeEnums;

            while (remaining > 0)
            {
                // For 12 (binary 1100), two's complement -12 ends in 0100, so the AND gives 4.
                int lastBit = remaining & -remaining; // Isolate least significant bit
                callTypes.Add(CapacityPlusCallTypeEnumStringMap[(CapacityPlusCallTypes)lastBit]);
                remaining &= ~lastBit;
            }

            return callTypes;
        }

        public bool IsCapacityPlusGroupCall(string callType)
        {
            return TypeComparison.Equals(callType, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key);
        }

        public bool IsCapacityPlusPrivateCall(string callType)
        {
            return TypeComparison.Equals(callType, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key);
        }

        public bool IsCapacityPlusAllCall(string callType)
        {
            return TypeComparison.Equals(callType, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key);
        }

        public bool IsCapacityPlusDispatchCall(string callType)
        {
            return TypeComparison.Equals(callType, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDISPATCHER.Key);
        }

        public bool IsCapacityPlusPcCall(string callType)
        {
            return TypeComparison.Equals(callType, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key);
        }
    }
}
