/*
 * Named option sets, each a static class whose static readonly fields pair a text Key with a
 * nullable integer code. There are no methods, no shared mutable state and no required call order:
 * code reads a field and uses its Key, its Value, or both. Codes repeat inside several classes,
 * and some classes hold identical pairs, so a lookup by Value alone can match more than one field.
 * Keys usually repeat the field name, with exceptions noted at each class.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public static class CommonTRKPAGTGFLELL_TGSCSTR_Lov
    {
        /// <summary>
        /// Key repeats the field name and Value holds the code, here 0, 1 and 2 with no gaps.
        /// KeyValuePair is a struct and the field is static readonly, so reading CLEAR gives a copy
        /// whose Key and Value cannot be reassigned.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CLEAR = new KeyValuePair<string, Nullable<int>>("CLEAR", 0);
        public static readonly KeyValuePair<string, Nullable<int>> SECURE = new KeyValuePair<string, Nullable<int>>("SECURE", 1);
        public static readonly KeyValuePair<string, Nullable<int>> SELECTABLE = new KeyValuePair<string, Nullable<int>>("SELECTABLE", 2);
    }

    /// <summary>
    /// Two naming schemes cover the same codes 0 to 3: the ID_ fields and the *_SITE fields. For
    /// example, ID_PREFERRED and PREFERRED_SITE both carry 2, so searching this class by Value
    /// returns two entries and only the Key tells them apart.
    /// </summary>
    [Serializable]
    public static class CommonTrkPerPreferredSitesPreferredStatus_A8734_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> ID_NONE = new KeyValuePair<string, Nullable<int>>("ID_NONE", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_LEAST = new KeyValuePair<string, Nullable<int>>("ID_LEAST", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PREFERRED = new KeyValuePair<string, Nullable<int>>("ID_PREFERRED", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ALWAYS = new KeyValuePair<string, Nullable<int>>("ID_ALWAYS", 3);
        /// <summary>
        /// Codes restart at 0 here. NON_PREFERRED_SITE shares its code with ID_NONE instead of
        /// adding a new one.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> NON_PREFERRED_SITE = new KeyValuePair<string, Nullable<int>>("NON_PREFERRED_SITE", 0);
        public static readonly KeyValuePair<string, Nullable<int>> LEAST_PREFERRED_SITE = new KeyValuePair<string, Nullable<int>>("LEAST_PREFERRED_SITE", 1);
        public static readonly KeyValuePair<string, Nullable<int>> PREFERRED_SITE = new KeyValuePair<string, Nullable<int>>("PREFERRED_SITE", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ALWAYS_PREFERRED_SITE = new KeyValuePair<string, Nullable<int>>("ALWAYS_PREFERRED_SITE", 3);
    }

    [Serializable]
    public static class CommonTrkSysOneTouchFeature_A8614_Lov
    {
        /// <summary>
        /// Codes follow neither field order nor a contiguous range. ID_DISABLED is 38 while
        /// ID_PHONE is 32, and 33 to 35 and 39 to 42 belong to no field. A range check or an array
        /// index built from field order would not match these values.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 38);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PHONE = new KeyValuePair<string, Nullable<int>>("ID_PHONE", 32);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PRIVATECALL = new KeyValuePair<string, Nullable<int>>("ID_PRIVATECALL", 36);
        public static readonly KeyValuePair<string, Nullable<int>> ID_CALLALERT = new KeyValuePair<string, Nullable<int>>("ID_CALLALERT", 37);
        public static readonly KeyValuePair<string, Nullable<int>> ID_STATUS = new KeyValuePair<string, Nullable<int>>("ID_STATUS", 43);
        public static readonly KeyValuePair<string, Nullable<int>> ID_MESSAGE = new KeyValuePair<string, Nullable<int>>("ID_MESSAGE", 44);
    }

    [Serializable]
    public static class CommonTRKP_SLITEM_Lov
    {
        /// <summary>
        /// Single-entry set. NONE at 0 is the only named code, so any other stored code has no Key
        /// in this class.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
    }

    [Serializable]
    public static class CommonTrkPerFeaturesPhoneOperation_A8701_Lov
    {
        /// <summary>
        /// Codes 0 to 3 follow field order, with ID_ANSWERONLY last at 3.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_LISTONLY = new KeyValuePair<string, Nullable<int>>("ID_LISTONLY", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_UNLIMITED = new KeyValuePair<string, Nullable<int>>("ID_UNLIMITED", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ANSWERONLY = new KeyValuePair<string, Nullable<int>>("ID_ANSWERONLY", 3);
    }

    [Serializable]
    public static class CommonTrkPerCallPagePrivateCallType_A8760_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PCII = new KeyValuePair<string, Nullable<int>>("ID_PCII", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ENHANCEDUNITTOUNIT = new KeyValuePair<string, Nullable<int>>("ID_ENHANCEDUNITTOUNIT", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PCWITHCA = new KeyValuePair<string, Nullable<int>>("ID_PCWITHCA", 3);
        /// <summary>
        /// This field reuses code 2, already held by ID_ENHANCEDUNITTOUNIT, under a Key without the
        /// ID_ prefix. Looking up code 2 therefore finds two fields.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ENHANCEDUNITTOUNIT = new KeyValuePair<string, Nullable<int>>("ENHANCEDUNITTOUNIT", 2);
    }

    [Serializable]
    public static class CommonTrkPerCallPagePrivateCallOperation_A8759_Lov
    {
        /// <summary>
        /// No field uses code 1 in this set. ID_RESPONLY is 0 here, but in
        /// CommonTrkPerCallPageCallAlertPageOperation_A7597_Lov it is 1. The same Key text maps to
        /// different codes depending on the class, so the class must be chosen by setting, not by
        /// Key.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_RESPONLY = new KeyValuePair<string, Nullable<int>>("ID_RESPONLY", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_LISTONLY = new KeyValuePair<string, Nullable<int>>("ID_LISTONLY", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_UNLIMITED = new KeyValuePair<string, Nullable<int>>("ID_UNLIMITED", 3);
    }

    [Serializable]
    public static class CommonTrkPerCallPageCallAlertPageOperation_A7597_Lov
    {
        /// <summary>
        /// Codes 0 to 3 are contiguous. ID_DISABLED takes the 0 that ID_RESPONLY holds in the A8759
        /// set above.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_RESPONLY = new KeyValuePair<string, Nullable<int>>("ID_RESPONLY", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_LISTONLY = new KeyValuePair<string, Nullable<int>>("ID_LISTONLY", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_UNLIMITED = new KeyValuePair<string, Nullable<int>>("ID_UNLIMITED", 3);
    }

    [Serializable]
    public static class CommonTrkPerGeneralConversationType_A7781_Lov
    {
        /// <summary>
        /// Like the preferred-status set, this class has two parallel key sets over 0 to 2.
        /// ID_MESSAGE and MESSAGE_TRUNKING are both 0, so a reverse lookup by code is ambiguous.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_MESSAGE = new KeyValuePair<string, Nullable<int>>("ID_MESSAGE", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_TRANSMISSION = new KeyValuePair<string, Nullable<int>>("ID_TRANSMISSION", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PTTID = new KeyValuePair<string, Nullable<int>>("ID_PTTID", 2);
        public static readonly KeyValuePair<string, Nullable<int>> MESSAGE_TRUNKING = new KeyValuePair<string, Nullable<int>>("MESSAGE_TRUNKING", 0);
        public static readonly KeyValuePair<string, Nullable<int>> TRANSMISSION = new KeyValuePair<string, Nullable<int>>("TRANSMISSION", 1);
        public static readonly KeyValuePair<string, Nullable<int>> PTTID = new KeyValuePair<string, Nullable<int>>("PTTID", 2);
    }

    [Serializable]
    public static class CommonTrkPerGeneralAdvancedRFAGC_A7409_Lov
    {
        /// <summary>
        /// Codes 0 to 3 in field order, starting from ID_DISABLED at 0.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_STANDARD = new KeyValuePair<string, Nullable<int>>("ID_STANDARD", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ENHANCED = new KeyValuePair<string, Nullable<int>>("ID_ENHANCED", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SMART = new KeyValuePair<string, Nullable<int>>("ID_SMART", 3);
    }

    [Serializable]
    public static class CommonTrkPerGeneralFailsoftType_A8599_Lov
    {
        /// <summary>
        /// Codes 0 to 2. ID_DISABLED is again 0, as in most sets that have a disabled entry.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_PERSONALITY = new KeyValuePair<string, Nullable<int>>("ID_PERSONALITY", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_TALKGROUP = new KeyValuePair<string, Nullable<int>>("ID_TALKGROUP", 2);
    }

    [Serializable]
    public static class CommonTRKEP_EMERTY_Lov
    {
        /// <summary>
        /// Keys here have no ID_ prefix, unlike most neighbouring sets. Codes run 0 to 3 in field
        /// order.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> DISABLED = new KeyValuePair<string, Nullable<int>>("DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ALARMONLY = new KeyValuePair<string, Nullable<int>>("ALARMONLY", 1);
        public static readonly KeyValuePair<string, Nullable<int>> CALLONLY = new KeyValuePair<string, Nullable<int>>("CALLONLY", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ALARMCALL = new KeyValuePair<string, Nullable<int>>("ALARMCALL", 3);
    }

    [Serializable]
    public static class CommonTRKP_HCLITEMTYPE_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
        /// <summary>
        /// Only two codes exist, 0 and 3817, and no field covers anything between them.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> UCL_CNV_QCII_CALL_HOT_ELL_TYPE = new KeyValuePair<string, Nullable<int>>("UCL_CNV_QCII_CALL_HOT_ELL_TYPE", 3817);
    }

    /// <summary>
    /// Holds exactly the same Key and Value pairs as CommonTRKPAGTGFLELL_TGSCSTR_Lov. Because it is
    /// a separate type, editing one set does not change the other.
    /// </summary>
    [Serializable]
    public static class CommonTRKPAGTGFLELH_AGSCSTR_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> CLEAR = new KeyValuePair<string, Nullable<int>>("CLEAR", 0);
        public static readonly KeyValuePair<string, Nullable<int>> SECURE = new KeyValuePair<string, Nullable<int>>("SECURE", 1);
        public static readonly KeyValuePair<string, Nullable<int>> SELECTABLE = new KeyValuePair<string, Nullable<int>>("SELECTABLE", 2);
    }

    [Serializable]
    public static class CommonTRKP_TGLSTEN_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> ATG = new KeyValuePair<string, Nullable<int>>("ATG", 0);
        /// <summary>
        /// DYN is 65534, which fits an unsigned 16-bit value but not a signed short. An unchecked
        /// cast of this Value to short yields -2.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> DYN = new KeyValuePair<string, Nullable<int>>("DYN", 65534);
    }

    [Serializable]
    public static class CommonTrkPerFeaturesScanListSelection_A9053_Lov
    {
        /// <summary>
        /// Only one field, ID_NONE_1 at 0. The _1 suffix is part of the Key text, so string
        /// comparisons must include it.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_NONE_1 = new KeyValuePair<string, Nullable<int>>("ID_NONE_1", 0);
    }

    [Serializable]
    public static class CommonTrkEmerProfGeneralVoiceSignalType_A7500_Lov
    {
        /// <summary>
        /// Same pairs as CommonTrkPerAnnouncementGroupAGVoiceSignalType_A7478_Lov: ID_ANALOG is 0
        /// and ID_DIGITAL is 1.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_ANALOG = new KeyValuePair<string, Nullable<int>>("ID_ANALOG", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_DIGITAL = new KeyValuePair<string, Nullable<int>>("ID_DIGITAL", 1);
    }

    [Serializable]
    public static class CommonTrkEmerProfGeneralSecureClearStrapping_A9092_Lov
    {
        /// <summary>
        /// Code 2 is keyed ID_SELECT here but SELECTABLE in the TRKPAG sets above. Matching by Key
        /// across these sets fails even though the codes agree.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_CLEAR = new KeyValuePair<string, Nullable<int>>("ID_CLEAR", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SECURE = new KeyValuePair<string, Nullable<int>>("ID_SECURE", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SELECT = new KeyValuePair<string, Nullable<int>>("ID_SELECT", 2);
    }

    [Serializable]
    public static class CommonTrkPerLabtoolTrunkingEmergencyProfileCompositeItemID_A19980_Lov
    {
        /// <summary>
        /// Single entry at 0. The _1 suffix belongs to the Key.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_EMERGENCYTXDISABLED_1 = new KeyValuePair<string, Nullable<int>>("ID_EMERGENCYTXDISABLED_1", 0);
    }

    [Serializable]
    public static class CommonTrkPerGeneralDisableTransmitMode_A41742_Lov
    {
        /// <summary>
        /// Two codes only: 0 for ID_UNRESTRICTED and 1 for ID_TGAGDISABLED.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_UNRESTRICTED = new KeyValuePair<string, Nullable<int>>("ID_UNRESTRICTED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_TGAGDISABLED = new KeyValuePair<string, Nullable<int>>("ID_TGAGDISABLED", 1);
    }

    [Serializable]
    public static class CommonTrkPerFeaturesDVRSProf_A41796_Lov
    {
        /// <summary>
        /// Single entry. ID_DVRSDISABLED at 0 is the only named code.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DVRSDISABLED = new KeyValuePair<string, Nullable<int>>("ID_DVRSDISABLED", 0);
    }

    [Serializable]
    public static class CommonTrkPerGeneralEmergencyRevertType_A41914_Lov
    {
        /// <summary>
        /// Codes 0 and 1, in field order.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_TALKGROUPREVERT = new KeyValuePair<string, Nullable<int>>("ID_TALKGROUPREVERT", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SYSTEMREVERT = new KeyValuePair<string, Nullable<int>>("ID_SYSTEMREVERT", 1);
    }

    [Serializable]
    public static class CommonTrkPerGeneralRevertZone_A41916_Lov
    {
        /// <summary>
        /// Same lone ID_NONE_1 at 0 as the revert-channel set below, but a distinct type.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_NONE_1 = new KeyValuePair<string, Nullable<int>>("ID_NONE_1", 0);
    }

    [Serializable]
    public static class CommonTrkPerGeneralRevertChannel_A41917_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> ID_NONE_1 = new KeyValuePair<string, Nullable<int>>("ID_NONE_1", 0);
    }

    [Serializable]
    public static class CommonTrkPerAnnouncementGroupAGVoiceSignalType_A7478_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> ID_ANALOG = new KeyValuePair<string, Nullable<int>>("ID_ANALOG", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_DIGITAL = new KeyValuePair<string, Nullable<int>>("ID_DIGITAL", 1);
    }

    [Serializable]
    public static class CommonTrkPerAnnouncementGroupAGSecureClearStrapping_A9089_Lov
    {
        /// <summary>
        /// Identical pairs to CommonTrkEmerProfGeneralSecureClearStrapping_A9092_Lov, with codes 0
        /// to 2.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_CLEAR = new KeyValuePair<string, Nullable<int>>("ID_CLEAR", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SECURE = new KeyValuePair<string, Nullable<int>>("ID_SECURE", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SELECT = new KeyValuePair<string, Nullable<int>>("ID_SELECT", 2);
    }

    [Serializable]
    public static class CommonTrkSysGeneralCoverageType_A7782_Lov
    {
        /// <summary>
        /// ID_DISABLED is 0, ID_SMARTZONE_1 is 3 and ID_SMARTZONEOMNILINK is 7, so codes have gaps.
        /// SMARTNET also holds 0, so code 0 resolves to two Keys.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SMARTZONE_1 = new KeyValuePair<string, Nullable<int>>("ID_SMARTZONE_1", 3);
        public static readonly KeyValuePair<string, Nullable<int>> ID_SMARTZONEOMNILINK = new KeyValuePair<string, Nullable<int>>("ID_SMARTZONEOMNILINK", 7);
        public static readonly KeyValuePair<string, Nullable<int>> SMARTNET = new KeyValuePair<string, Nullable<int>>("SMARTNET", 0);
    }

    [Serializable]
    public static class TrkPerPreferredSitesWildcard_A43586_Lov
    {
        /// <summary>
        /// Codes 0 to 3 in field order, with ID_NOWILDCARD at 0.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_NOWILDCARD = new KeyValuePair<string, Nullable<int>>("ID_NOWILDCARD", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ANYSITE = new KeyValuePair<string, Nullable<int>>("ID_ANYSITE", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ANYRFSS = new KeyValuePair<string, Nullable<int>>("ID_ANYRFSS", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ANYSYSTEM = new KeyValuePair<string, Nullable<int>>("ID_ANYSYSTEM", 3);
    }

    [Serializable]
    public static class TrkPerPreferredSitesSiteListType_A43581_Lov
    {
        /// <summary>
        /// Codes 0 to 2 in field order.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_PREFERRED = new KeyValuePair<string, Nullable<int>>("ID_PREFERRED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_ALLOWED = new KeyValuePair<string, Nullable<int>>("ID_ALLOWED", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_BLOCKED = new KeyValuePair<string, Nullable<int>>("ID_BLOCKED", 2);
    }

    [Serializable]
    public static class CommonTRKS_AFFTYPE_Lov
    {
        /// <summary>
        /// Two codes: AUTO at 0 and AFF_PTT at 1. Keys have no ID_ prefix.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> AUTO = new KeyValuePair<string, Nullable<int>>("AUTO", 0);
        public static readonly KeyValuePair<string, Nullable<int>> AFF_PTT = new KeyValuePair<string, Nullable<int>>("AFF_PTT", 1);
    }

    [Serializable]
    public static class CommonTRKS_HCS_Lov
    {
        /// <summary>
        /// Codes 0 to 3, with NONE at 0, keyed without the ID_ prefix.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
        public static readonly KeyValuePair<string, Nullable<int>> COMPANDING = new KeyValuePair<string, Nullable<int>>("COMPANDING", 1);
        public static readonly KeyValuePair<string, Nullable<int>> FLUTTERFIGHTER = new KeyValuePair<string, Nullable<int>>("FLUTTERFIGHTER", 2);
        public static readonly KeyValuePair<string, Nullable<int>> HEARCLEAR = new KeyValuePair<string, Nullable<int>>("HEARCLEAR", 3);
    }

    [Serializable]
    public static class TrkPerFeaturesOTARadioAliasType_42854_Lov
    {
        /// <summary>
        /// Two codes, 0 and 1, in field order.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_DISABLED = new KeyValuePair<string, Nullable<int>>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_DECODEONLY = new KeyValuePair<string, Nullable<int>>("ID_DECODEONLY", 1);
    }

    [Serializable]
    public static class CommonTrkSysFeaturesTxPowerLevel_A9557_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> ID_HIGH = new KeyValuePair<string, Nullable<int>>("ID_HIGH", 0);
        /// <summary>
        /// ID_LOW's Value is null, the only null Value in these sets. Its HasValue is false,
        /// reading its .Value throws InvalidOperationException, and comparing it with == to any int
        /// gives false.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_LOW = new KeyValuePair<string, Nullable<int>>("ID_LOW", null);
    }

    [Serializable]
    public static class CommonTRKS_PHONESYS_Lov
    {
        /// <summary>
        /// Single-entry set, NONE at 0. It has the same pair as the zone, ATG and dynamic sets that
        /// follow, but each is its own type.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
    }

    [Serializable]
    public static class CommonZone_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
    }

    [Serializable]
    public static class CommonTRKS_ATGTGPER_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
    }

    [Serializable]
    public static class CommonTRKS_DYNTGPER_Lov
    {
        public static readonly KeyValuePair<string, Nullable<int>> NONE = new KeyValuePair<string, Nullable<int>>("NONE", 0);
    }

    [Serializable]
    public static class CommonTrkSysFeaturesICUAReset_A8249_Lov
    {
        /// <summary>
        /// Codes 0 to 2 in field order.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_MANUAL = new KeyValuePair<string, Nullable<int>>("ID_MANUAL", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_AUTO = new KeyValuePair<string, Nullable<int>>("ID_AUTO", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_AUTOWCARR = new KeyValuePair<string, Nullable<int>>("ID_AUTOWCARR", 2);
    }

    [Serializable]
    public static class CommonTrkSysFeaturesTxBaseTimeSec_A9512_Lov
    {
        /// <summary>
        /// Keys here are number text, not field names, and Value is a position. ID_45 has Key "45"
        /// and Value 2, so parsing the Key gives 45 while reading Value gives 2.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_15 = new KeyValuePair<string, Nullable<int>>("15", 0);
        public static readonly KeyValuePair<string, Nullable<int>> ID_30 = new KeyValuePair<string, Nullable<int>>("30", 1);
        public static readonly KeyValuePair<string, Nullable<int>> ID_45 = new KeyValuePair<string, Nullable<int>>("45", 2);
        public static readonly KeyValuePair<string, Nullable<int>> ID_60 = new KeyValuePair<string, Nullable<int>>("60", 3);
    }

    [Serializable]
    public static class CommonTrkSysFeaturesZone_A9717_Lov
    {
        /// <summary>
        /// Single ID_NONE_1 at 0, the same pair as the channel set below.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_NONE_1 = new KeyValuePair<string, Nullable<int>>("ID_NONE_1", 0);
    }

    [Serializable]
    public static class CommonTrkSysFeaturesChannel_A7647_Lov
    {
        /// <summary>
        /// Single ID_NONE_1 at 0. It is the last set, and it repeats the pair used by the zone and
        /// revert sets.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ID_NONE_1 = new KeyValuePair<string, Nullable<int>>("ID_NONE_1", 0);
    }
}
