/*
 * Seventy-three read-only options, each a KeyValuePair whose key repeats its field name and whose
 * nullable integer value is always set. The values run from 0 through 72, each used exactly once
 * and rising in declaration order, with UNKNOWN at 0. Many later fields carry an
 * OriginalReleaseVer attribute from the BL.Constructor.Interface import. That attribute holds a
 * release string as field metadata and leaves the field's value unchanged.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    /// <summary>
    /// The class is static, so it cannot be instantiated. Its fields are reached through the type
    /// name; for example, ModelType_Lov.UNKNOWN.Value gives 0.
    /// </summary>
    [Serializable]
    public static class ModelType_Lov
    {
        #region constants
        /// <summary>
        /// UNKNOWN takes 0, so zero here denotes an option, not a missing value. A missing value
        /// could only be a null int?, and no field here holds null.
        /// </summary>
        public static readonly KeyValuePair<String, int?> UNKNOWN = new KeyValuePair<string, int?
#line default
            >("UNKNOWN", 0);
        /// <summary>
        /// NEO_DISPLAY_STD through NEO_CSA_REFRESH take 1 to 6. The PHOENIX_ fields at 7 to 12
        /// repeat those names in the same order, so each PHOENIX_ value is its counterpart plus 6;
        /// for example, NEO_PLAIN is 2 and PHOENIX_NEO_PLAIN is 8.
        /// </summary>
        public static readonly KeyValuePair<String, int?> NEO_DISPLAY_STD = new KeyValuePair<string, int?
#line default
            >("NEO_DISPLAY_STD", 1);
        public static readonly KeyValuePair<String, int?> NEO_PLAIN = new KeyValuePair<string, int?
#line default
            >("NEO_PLAIN", 2);
        public static readonly KeyValuePair<String, int?> MORPHEUS_DISPLAY = new KeyValuePair<string, int?
#line default
            >("MORPHEUS_DISPLAY", 3);
        public static readonly KeyValuePair<String, int?> MORPHEUS_NUMERIC = new KeyValuePair<string, int?
#line default
            >("MORPHEUS_NUMERIC", 4);
        public static readonly KeyValuePair<String, int?> NEO_CSA = new KeyValuePair<string, int?
#line default
            >("NEO_CSA", 5);
        /// <summary>
        /// Like PHOENIX_NEO_CSA_REFRESH at 12, this field sits directly after its base field, at 5
        /// plus 1. The other _REFRESH fields come much later in the list.
        /// </summary>
        public static readonly KeyValuePair<String, int?> NEO_CSA_REFRESH = new KeyValuePair<string, int?
#line default
            >("NEO_CSA_REFRESH", 6);
        /// <summary>
        /// Each value is a literal rather than being computed from its position, so moving lines
        /// above this one would not change any value. It would, however, break the rule that values
        /// rise in declaration order.
        /// </summary>
        public static readonly KeyValuePair<String, int?> PHOENIX_NEO_DISPLAY_STD = new KeyValuePair<string, int?
#line default
            >("PHOENIX_NEO_DISPLAY_STD", 7);
        public static readonly KeyValuePair<String, int?> PHOENIX_NEO_PLAIN = new KeyValuePair<string, int?
#line default
            >("PHOENIX_NEO_PLAIN", 8);
        public static readonly KeyValuePair<String, int?> PHOENIX_MORPHEUS_DISPLAY = new KeyValuePair<string, int?
#line default
            >("PHOENIX_MORPHEUS_DISPLAY", 9);
        public static readonly KeyValuePair<String, int?> PHOENIX_MORPHEUS_NUMERIC = new KeyValuePair<string, int?
#line default
            >("PHOENIX_MORPHEUS_NUMERIC", 10);
        public static readonly KeyValuePair<String, int?> PHOENIX_NEO_CSA = new KeyValuePair<string, int?
#line default
            >("PHOENIX_NEO_CSA", 11);
        public static readonly KeyValuePair<String, int?> PHOENIX_NEO_CSA_REFRESH = new KeyValuePair<string, int?
#line default
            >("PHOENIX_NEO_CSA_REFRESH", 12);
        /// <summary>
        /// CYPHER at 13 follows the last PHOENIX_ value, 12, with no gap.
        /// </summary>
        public static readonly KeyValuePair<String, int?> CYPHER = new KeyValuePair<string, int?
#line default
            >("CYPHER", 13);
        public static readonly KeyValuePair<String, int?> BANDIT = new KeyValuePair<string, int?
#line default
            >("BANDIT", 14);
        /// <summary>
        /// BELIZE_DISPLAY_STD at 15 starts a group whose _REFRESH counterparts come far later, with
        /// no fixed offset. For example, 15 maps to 41 (+26), 17 to 42 (+25), 26 to 48 (+22) and 16
        /// to 50 (+34), so a _REFRESH value cannot be computed from its base value.
        /// </summary>
        public static readonly KeyValuePair<String, int?> BELIZE_DISPLAY_STD = new KeyValuePair<string, int?
#line default
            >("BELIZE_DISPLAY_STD", 15);
        public static readonly KeyValuePair<String, int?> BELIZE_LIMITED_KEYPAD = new KeyValuePair<string, int?
#line default
            >("BELIZE_LIMITED_KEYPAD", 16);
        public static readonly KeyValuePair<String, int?> BELIZE_PLAIN_STD = new KeyValuePair<string, int?
#line default
            >("BELIZE_PLAIN_STD", 17);
        /// <summary>
        /// MALTA shares its key string with ImageModel_Lov.MALTA but not its value: it is 18 here
        /// against 4 there.
        /// </summary>
        public static readonly KeyValuePair<String, int?> MALTA = new KeyValuePair<string, int?
#line default
            >("MALTA", 18);
        public static readonly KeyValuePair<String, int?> BALI_DISPLAY = new KeyValuePair<string, int?
#line default
            >("BALI_DISPLAY", 19);
        public static readonly KeyValuePair<String, int?> BALI_NUMERIC = new KeyValuePair<string, int?
#line default
            >("BALI_NUMERIC", 20);
        public static readonly KeyValuePair<String, int?> ANDORRA_DISPLAY = new KeyValuePair<string, int?
#line default
            >("ANDORRA_DISPLAY", 21);
        public static readonly KeyValuePair<String, int?> ANDORRA_PLAIN = new KeyValuePair<string, int?
#line default
            >("ANDORRA_PLAIN", 22);
        public static readonly KeyValuePair<String, int?> BELIZE_ATEX_DISPLAY = new KeyValuePair<string, int?
#line default
            >("BELIZE_ATEX_DISPLAY", 23);
        public static readonly KeyValuePair<String, int?> BELIZE_ATEX_PLAIN = new KeyValuePair<string, int?
#line default
            >("BELIZE_ATEX_PLAIN", 24);
        public static readonly KeyValuePair<String, int?> BELIZE_CSA = new KeyValuePair<string, int?
#line default
            >("BELIZE_CSA", 25);
        public static readonly KeyValuePair<String, int?> BELIZE_REUNION = new KeyValuePair<string, int?
#line default
            >("BELIZE_REUNION", 26);
        /// <summary>
        /// Across 27 to 30 the order alternates FOUR and THREE, first within DISPLAY and then
        /// within PLAIN. As a result, BELIZE_THREE_BUTTON_MOR_DISPLAY is 28, while
        /// BELIZE_FOUR_BUTTON_MOR_PLAIN is 29.
        /// </summary>
        public static readonly KeyValuePair<String, int?> BELIZE_FOUR_BUTTON_MOR_DISPLAY = new KeyValuePair<string, int?
#line default
            >("BELIZE_FOUR_BUTTON_MOR_DISPLAY", 27);
        public static readonly KeyValuePair<String, int?> BELIZE_THREE_BUTTON_MOR_DISPLAY = new KeyValuePair<string, int?
#line default
            >("BELIZE_THREE_BUTTON_MOR_DISPLAY", 28);
        public static readonly KeyValuePair<String, int?> BELIZE_FOUR_BUTTON_MOR_PLAIN = new KeyValuePair<string, int?
#line default
            >("BELIZE_FOUR_BUTTON_MOR_PLAIN", 29);
        public static readonly KeyValuePair<String, int?> BELIZE_THREE_BUTTON_MOR_PLAIN = new KeyValuePair<string, int?
#line default
            >("BELIZE_THREE_BUTTON_MOR_PLAIN", 30);
        /// <summary>
        /// TAHITI_PLUS at 31 comes before TAHITI at 33, with TIMOR_PLAIN between them, so neither
        /// alphabetical order nor name grouping matches value order.
        /// </summary>
        public static readonly KeyValuePair<String, int?> TAHITI_PLUS = new KeyValuePair<string, int?
#line default
            >("TAHITI_PLUS", 31);
        public static readonly KeyValuePair<String, int?> TIMOR_PLAIN = new KeyValuePair<string, int?
#line default
            >("TIMOR_PLAIN", 32);
        public static readonly KeyValuePair<String, int?> TAHITI = new KeyValuePair<string, int?
#line default
            >("TAHITI", 33);
        public static readonly KeyValuePair<String, int?> TAHITI_PLAIN = new KeyValuePair<string, int?
#line default
            >("TAHITI_PLAIN", 34);
        public static readonly KeyValuePair<String, int?> TONGA_DISPLAY = new KeyValuePair<string, int?
#line default
            >("TONGA_DISPLAY", 35);
        public static readonly KeyValuePair<String, int?> TONGA_PLAIN = new KeyValuePair<string, int?
#line default
            >("TONGA_PLAIN", 36);
        public static readonly KeyValuePair<String, int?> BERMUDA_DISPLAY = new KeyValuePair<string, int?
#line default
            >("BERMUDA_DISPLAY", 37);
        public static readonly KeyValuePair<String, int?> BERMUDA_LIMITED_KEYPAD = new KeyValuePair<string, int?
#line default
            >("BERMUDA_LIMITED_KEYPAD", 38);
        public static readonly KeyValuePair<String, int?> BERMUDA_PLAIN = new KeyValuePair<string, int?
#line default
            >("BERMUDA_PLAIN", 39);
        public static readonly KeyValuePair<String, int?> ABACO = new KeyValuePair<string, int?
#line default
            >("ABACO", 40);
        /// <summary>
        /// From 41 to 50 the fields are _REFRESH variants of entries from 15 to 26, except ANDROS
        /// at 49, the only field in that run without the suffix.
        /// </summary>
        public static readonly KeyValuePair<String, int?> BELIZE_DISPLAY_STD_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZE_DISPLAY_STD_REFRESH", 41);
        public static readonly KeyValuePair<String, int?> BELIZE_PLAIN_STD_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZE_PLAIN_STD_REFRESH", 42);
        public static readonly KeyValuePair<String, int?> MALTA_REFRESH = new KeyValuePair<string, int?
#line default
            >("MALTA_REFRESH", 43);
        public static readonly KeyValuePair<String, int?> BALI_DISPLAY_REFRESH = new KeyValuePair<string, int?
#line default
            >("BALI_DISPLAY_REFRESH", 44);
        public static readonly KeyValuePair<String, int?> BALI_NUMERIC_REFRESH = new KeyValuePair<string, int?
#line default
            >("BALI_NUMERIC_REFRESH", 45);
        public static readonly KeyValuePair<String, int?> ANDORRA_DISPLAY_REFRESH = new KeyValuePair<string, int?
#line default
            >("ANDORRA_DISPLAY_REFRESH", 46);
        public static readonly KeyValuePair<String, int?> ANDORRA_PLAIN_REFRESH = new KeyValuePair<string, int?
#line default
            >("ANDORRA_PLAIN_REFRESH", 47);
        public static readonly KeyValuePair<String, int?> BELIZE_REUNION_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZE_REUNION_REFRESH", 48);
        public static readonly KeyValuePair<String, int?> ANDROS = new KeyValuePair<string, int?
#line default
            >("ANDROS", 49);
        public static readonly KeyValuePair<String, int?> BELIZE_LIMITED_KEYPAD_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZE_LIMITED_KEYPAD_REFRESH", 50);
        /// <summary>
        /// From 51 to 64 the fields carry OriginalReleaseVer, except
        /// BELIZE_LIMITED_KEYPAD_REUNION_REFRESH at 53. None of the fields from 65 to 72 carry it,
        /// so whether the attribute is present does not follow value order.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<String, int?> TONGA_PLUS = new KeyValuePair<string, int?
#line default
            >("TONGA_PLUS", 51);
        /// <summary>
        /// The key is BELIZECSA_REFRESH, without the underscore in BELIZE_CSA (25), so the two keys
        /// differ by more than the _REFRESH suffix.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<String, int?> BELIZECSA_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZECSA_REFRESH", 52);
        /// <summary>
        /// This key combines the parts of BELIZE_LIMITED_KEYPAD_REFRESH with REUNION, yet its value
        /// of 53 has no fixed relation to that field's 50 or to BELIZE_REUNION_REFRESH's 48.
        /// </summary>
        public static readonly KeyValuePair<String, int?> BELIZE_LIMITED_KEYPAD_REUNION_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZE_LIMITED_KEYPAD_REUNION_REFRESH", 53);
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<String, int?> BELIZEINMETRO = new KeyValuePair<string, int?
#line default
            >("BELIZEINMETRO", 54);
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<String, int?> BELIZEMSHA = new KeyValuePair<string, int?
#line default
            >("BELIZEMSHA", 55);
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<String, int?> INAGUA = new KeyValuePair<string, int?
#line default
            >("INAGUA", 56);
        /// <summary>
        /// TIMOR_PLAIN_REFRESH (57) pairs with TIMOR_PLAIN (32), an offset of 25. The three
        /// BERMUDA_ _REFRESH fields at 58 to 60 pair with 37 to 39 in the same order, each an
        /// offset of 21.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.9.0")]
        public static readonly KeyValuePair<String, int?> TIMOR_PLAIN_REFRESH = new KeyValuePair<string, int?
#line default
            >("TIMOR_PLAIN_REFRESH", 57);
        [OriginalReleaseVer(Version = "R2.9.0")]
        public static readonly KeyValuePair<String, int?> BERMUDA_DISPLAY_REFRESH = new KeyValuePair<string, int?
#line default
            >("BERMUDA_DISPLAY_REFRESH", 58);
        [OriginalReleaseVer(Version = "R2.9.0")]
        public static readonly KeyValuePair<String, int?> BERMUDA_LIMITED_KEYPAD_REFRESH = new KeyValuePair<string, int?
#line default
            >("BERMUDA_LIMITED_KEYPAD_REFRESH", 59);
        [OriginalReleaseVer(Version = "R2.9.0")]
        public static readonly KeyValuePair<String, int?> BERMUDA_PLAIN_REFRESH = new KeyValuePair<string, int?
#line default
            >("BERMUDA_PLAIN_REFRESH", 60);
        [OriginalReleaseVer(Version = "R2.10.5")]
        public static readonly KeyValuePair<String, int?> TIMOR_PLAIN_CRETE = new KeyValuePair<string, int?
#line default
            >("TIMOR_PLAIN_CRETE", 61);
        [OriginalReleaseVer(Version = "R2.10.5")]
        public static readonly KeyValuePair<String, int?> TIMOR_PLAIN_CRETE_FOURBUTTON = new KeyValuePair<string, int?
#line default
            >("TIMOR_PLAIN_CRETE_FOURBUTTON", 62);
        [OriginalReleaseVer(Version = "R2.10.5")]
        public static readonly KeyValuePair<String, int?> BELIZE_THREE_BUTTON_MOR_REFRESH = new KeyValuePair<string, int?
#line default
            >("BELIZE_THREE_BUTTON_MOR_REFRESH", 63);
        [OriginalReleaseVer(Version = "MKZ.R1.0")]
        public static readonly KeyValuePair<String, int?> MACKENZIE = new KeyValuePair<string, int?
#line default
            >("MACKENZIE", 64);
        /// <summary>
        /// RAJANGFK through DANUBEP take 65 to 72 and carry no attribute.
        /// </summary>
        public static readonly KeyValuePair<String, int?> RAJANGFK = new KeyValuePair<string, int?
#line default
            >("RAJANGFK", 65);
        public static readonly KeyValuePair<String, int?> RAJANGP = new KeyValuePair<string, int?
#line default
            >("RAJANGP", 66);
        public static readonly KeyValuePair<String, int?> RAJANG_BASIC = new KeyValuePair<string, int?
#line default
            >("RAJANG_BASIC", 67);
        public static readonly KeyValuePair<String, int?> NILEP = new KeyValuePair<string, int?
#line default
            >("NILEP", 68);
        /// <summary>
        /// ZAMBEZIFK (69) and ZAMBEZIP (70) extend the key of ImageModel_Lov.ZAMBEZI, but neither
        /// value equals that field's 6.
        /// </summary>
        public static readonly KeyValuePair<String, int?> ZAMBEZIFK = new KeyValuePair<string, int?
#line default
            >("ZAMBEZIFK", 69);
        public static readonly KeyValuePair<String, int?> ZAMBEZIP = new KeyValuePair<string, int?
#line default
            >("ZAMBEZIP", 70);
        public static readonly KeyValuePair<String, int?> DANUBED = new KeyValuePair<string, int?
#line default
            >("DANUBED", 71);
        /// <summary>
        /// DANUBEP is last in both declaration order and value, making 72 the top of the range. A
        /// field added after it keeps the run unbroken only if it holds 73.
        /// </summary>
        public static readonly KeyValuePair<String, int?> DANUBEP = new KeyValuePair<string, int?
#line default
            >("DANUBEP", 72);
        #endregion
    }
#line default
}
