/*
 * Defines named code tables as static classes, one per setting. Each class holds static readonly
 * KeyValuePair<string, int?> fields whose Key is the field's own name as text and whose Value is
 * the integer code. The fields are filled in before any of them is first read. Nothing here links
 * the classes to each other or converts between keys and codes. Callers read a field and use its
 * Key for text or its Value for the number.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Each field is a readonly struct value, so reading it gives a copy whose Key and Value cannot
    /// be changed. The fields are not compile-time constants, so they cannot serve as switch case
    /// labels or attribute arguments; compare against .Value instead.
    /// </summary>
    [System.Serializable]
    public static class SCANLSTELH_PRI2TY_Lov
    {
        /// <summary>
        /// Key repeats the field name exactly: DISABLED.Key is "DISABLED" and DISABLED.Value is 0.
        /// Value is declared int?, but every entry in this file sets it, so HasValue is true and
        /// .Value does not throw.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> DISABLED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("DISABLED", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> FIXED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("FIXED", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SELECTEDCHANNEL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SELECTEDCHANNEL", (Nullable<int>)2);
        /// <summary>
        /// Codes in this class run 0 to 3 without gaps, so a code can index a four-element array in
        /// declaration order.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> OPERATORSELECTABLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("OPERATORSELECTABLE", (Nullable<int>)3);
    }

    /// <summary>
    /// The pairs here match SCANLSTELH_PRI2TY_Lov entry for entry. KeyValuePair equality compares
    /// Key and Value, so SCANLSTELH_PRI1TY_Lov.FIXED.Equals(SCANLSTELH_PRI2TY_Lov.FIXED) is true. A
    /// comparison therefore cannot tell which of the two classes a pair came from.
    /// </summary>
    [System.Serializable]
    public static class SCANLSTELH_PRI1TY_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> DISABLED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("DISABLED", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> FIXED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("FIXED", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SELECTEDCHANNEL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SELECTEDCHANNEL", (Nullable<int>)2);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> OPERATORSELECTABLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("OPERATORSELECTABLE", (Nullable<int>)3);
    }

    /// <summary>
    /// Four codes, 0 to 3, with NONE at 0. If a code is read back from stored data, mapping it to a
    /// key means checking it against each field's Value.
    /// </summary>
    [System.Serializable]
    public static class MDCSYS_PTTIDTYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PREONLY = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PREONLY", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> POSTONLY = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("POSTONLY", (Nullable<int>)2);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PREANDPOST = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PREANDPOST", (Nullable<int>)3);
    }

    /// <summary>
    /// Only three codes, 0 to 2. Code 3, which is valid in the neighbouring four-entry tables,
    /// matches no field here.
    /// </summary>
    [System.Serializable]
    public static class MDCSYS_PTTSTTYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SHORT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SHORT", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> LONG = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("LONG", (Nullable<int>)2);
    }

    /// <summary>
    /// These three pairs are equal to the first three of QCIISYS_CALLTYPE_Lov, both Key and Value.
    /// That table adds a fourth entry at 3, so code 3 is only meaningful there.
    /// </summary>
    [System.Serializable]
    public static class MDCSYS_CALTTYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLALRT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLALRT", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLALRT_WVOICE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLALRT_WVOICE", (Nullable<int>)2);
    }

    /// <summary>
    /// Four codes, 0 to 3. The last two keys differ only in the AUTO_RESET_CARR_OVRD versus
    /// AUTO_RESET_WO_CARR_OVRD part, so a match on Key must compare the whole string, not a prefix.
    /// </summary>
    [System.Serializable]
    public static class MDCSYS_ATRSTTMTYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> MANUAL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("MANUAL", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> AUTO_RESET_CARR_OVRD = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("AUTO_RESET_CARR_OVRD", (Nullable<int>)2);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> AUTO_RESET_WO_CARR_OVRD = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("AUTO_RESET_WO_CARR_OVRD", (Nullable<int>)3);
    }

    /// <summary>
    /// The smallest table in the file: NONE is 0 and AUTO is 1, and no other code has an entry.
    /// </summary>
    [System.Serializable]
    public static class MDCSYS_RACTYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> AUTO = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("AUTO", (Nullable<int>)1);
    }

    [System.Serializable]
    public static class MDCSYS_DOSCRTTYPE_Lov
    {
        /// <summary>
        /// The STR_ prefix is also part of the Key text. Looking up by Key needs
        /// "STR_1200HZOR1800HZ", not the text without the prefix.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> STR_1200HZOR1800HZ = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("STR_1200HZOR1800HZ", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> STR_1200HZAND1800HZ = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("STR_1200HZAND1800HZ", (Nullable<int>)1);
    }

    /// <summary>
    /// The zero entry here is keyed STR_DISABLED, not DISABLED as in the SCANLSTELH tables. A
    /// lookup by the text "DISABLED" matches those tables but not this one, even though all of them
    /// use code 0.
    /// </summary>
    [System.Serializable]
    public static class MDCSYS_EMGCYATYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("STR_DISABLED", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> REGULAR = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("REGULAR", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SILENT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SILENT", (Nullable<int>)2);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SILENTWTHVCE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SILENTWTHVCE", (Nullable<int>)3);
    }

    [System.Serializable]
    public static class MDCSYS_EMGCYTYPE_Lov
    {
        /// <summary>
        /// This table has no NONE entry; code 0 is EMERALRONLY. Code that treats 0 as "nothing
        /// selected", as the other MDCSYS tables allow, would misread this one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> EMERALRONLY = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("EMERALRONLY", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> EMERCALRANDCALL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("EMERCALRANDCALL", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> EMERCALRWITHVOICE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("EMERCALRWITHVOICE", (Nullable<int>)2);
    }

    [System.Serializable]
    public static class MDCSYS_MDCEMGCYPERS_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        /// <summary>
        /// The codes are not a dense run: NONE is 0 and SELECTED is 65535, the largest value that
        /// fits in 16 unsigned bits. Code that indexes an array by Value, or assumes codes count up
        /// from 0, will not reach SELECTED. A lookup must compare Value directly.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SELECTED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SELECTED", (Nullable<int>)65535);
    }

    [System.Serializable]
    public static class QCIISYS_CALLTYPE_Lov
    {
        /// <summary>
        /// Codes 0 to 2 repeat MDCSYS_CALTTYPE_Lov exactly, and SELECTIVE_CALL adds code 3. A value
        /// taken from that other table therefore maps to the same key here.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NONE", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLALRT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLALRT", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLALRT_WVOICE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLALRT_WVOICE", (Nullable<int>)2);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SELECTIVE_CALL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SELECTIVE_CALL", (Nullable<int>)3);
    }

    [System.Serializable]
    public static class QCIISYS_FORMATTYPE_Lov
    {
        /// <summary>
        /// The largest table in the file: ten entries with codes 0 to 9 in declaration order. Every
        /// Key starts with CALLFMT_AB, so keys are told apart only by the text after that prefix.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB", (Nullable<int>)0);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_AC = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_AC", (Nullable<int>)1);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_CB = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_CB", (Nullable<int>)2);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_LONG_B = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_LONG_B", (Nullable<int>)3);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_LONG_C = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_LONG_C", (Nullable<int>)4);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_AC_LONG_C = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_AC_LONG_C", (Nullable<int>)5);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_LONG_B_LONG_C = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_LONG_B_LONG_C", (Nullable<int>)6);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_AC_LONG_B_LONG_C = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_AC_LONG_B_LONG_C", (Nullable<int>)7);
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_AD_CD = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_AD_CD", (Nullable<int>)8);
        /// <summary>
        /// CALLFMT_AB_CD holds the top code, 9. Adding an entry after it would take code 10 if the
        /// run is kept without gaps, and any array sized from the count of entries would need to
        /// grow to match.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLFMT_AB_CD = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLFMT_AB_CD", (Nullable<int>)9);
    }

}
