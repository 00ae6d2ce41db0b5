/*
 * Defines a fixed code list of 158 entries, each pairing a string key with an integer: one
 * STR_GLOBAL entry and 157 entries with two-letter suffixes. The entries are public static
 * readonly fields of a static class, set once during type initialization and read by field name.
 * The class has no methods or collections, so finding an entry by key or by number means comparing
 * against the fields one at a time. Values run without gaps from 0 to 157 in the order the fields
 * appear, and the two-letter entries follow the alphabetical order of their suffix. Most keys
 * repeat the field name exactly, but nine end in _NAME instead, so a field name and its Key string
 * are not always the same text.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Because the class is static it can never be instantiated, so every entry is reached as
    /// WNC_COUNTRY_CODE_Lov.STR_xx; the attribute adds nothing an instance could use.
    /// </summary>
    [Serializable]
    public static class WNC_COUNTRY_CODE_Lov
    {
        /// <summary>
        /// STR_GLOBAL is the only entry without a two-letter suffix and takes value 0, so 0 means
        /// this entry rather than "unset"; the nullable int? type is never null here, and a check
        /// such as Value == null is false for every field in the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_GLOBAL = new KeyValuePair<string, int?>("STR_GLOBAL", 0);
        /// <summary>
        /// From here on each value equals the field's position after STR_GLOBAL: STR_AE is the
        /// first two-letter entry and so carries 1, and STR_ZA, the 157th, carries 157. Adding an
        /// entry in its alphabetical position while renumbering would shift the value of every
        /// later field.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_AE = new KeyValuePair<string, int?>("STR_AE", 1);
        /// <summary>
        /// KeyValuePair is a struct with read-only Key and Value, so reading a field yields a copy
        /// that cannot be changed, and the readonly field itself cannot be reassigned after type
        /// initialization.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_AF = new KeyValuePair<string, int?>("STR_AF", 2);
        public static readonly KeyValuePair<string, int?> STR_AL = new KeyValuePair<string, int?>("STR_AL", 3);
        public static readonly KeyValuePair<string, int?> STR_AN = new KeyValuePair<string, int?>("STR_AN", 4);
        public static readonly KeyValuePair<string, int?> STR_AO = new KeyValuePair<string, int?>("STR_AO", 5);
        public static readonly KeyValuePair<string, int?> STR_AR = new KeyValuePair<string, int?>("STR_AR", 6);
        public static readonly KeyValuePair<string, int?> STR_AT = new KeyValuePair<string, int?>("STR_AT", 7);
        public static readonly KeyValuePair<string, int?> STR_AU = new KeyValuePair<string, int?>("STR_AU", 8);
        public static readonly KeyValuePair<string, int?> STR_AW = new KeyValuePair<string, int?>("STR_AW", 9);
        /// <summary>
        /// STR_AZ carries 10, which closes the A block: ten entries with an A suffix, numbered 1
        /// through 10, directly after STR_GLOBAL at 0.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_AZ = new KeyValuePair<string, int?>("STR_AZ", 10);
        public static readonly KeyValuePair<string, int?> STR_BA = new KeyValuePair<string, int?>("STR_BA", 11);
        public static readonly KeyValuePair<string, int?> STR_BB = new KeyValuePair<string, int?>("STR_BB", 12);
        public static readonly KeyValuePair<string, int?> STR_BD = new KeyValuePair<string, int?>("STR_BD", 13);
        /// <summary>
        /// KeyValuePair defines no == operator, so two entries cannot be compared with ==; compare
        /// their Key strings or their Value numbers instead, for example pair.Value ==
        /// STR_BZ.Value, which is 24 here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_BE = new KeyValuePair<string, int?>("STR_BE", 14);
        public static readonly KeyValuePair<string, int?> STR_BF = new KeyValuePair<string, int?>("STR_BF", 15);
        public static readonly KeyValuePair<string, int?> STR_BG = new KeyValuePair<string, int?>("STR_BG", 16);
        public static readonly KeyValuePair<string, int?> STR_BH = new KeyValuePair<string, int?>("STR_BH", 17);
        public static readonly KeyValuePair<string, int?> STR_BJ = new KeyValuePair<string, int?>("STR_BJ", 18);
        public static readonly KeyValuePair<string, int?> STR_BO = new KeyValuePair<string, int?>("STR_BO", 19);
        public static readonly KeyValuePair<string, int?> STR_BR = new KeyValuePair<string, int?>("STR_BR", 20);
        public static readonly KeyValuePair<string, int?> STR_BS = new KeyValuePair<string, int?>("STR_BS", 21);
        public static readonly KeyValuePair<string, int?> STR_BT = new KeyValuePair<string, int?>("STR_BT", 22);
        public static readonly KeyValuePair<string, int?> STR_BY = new KeyValuePair<string, int?>("STR_BY", 23);
        public static readonly KeyValuePair<string, int?> STR_BZ = new KeyValuePair<string, int?>("STR_BZ", 24);
        /// <summary>
        /// First of the nine entries whose key is not the field name: the field is STR_CA but its
        /// Key is "STR_CA_NAME". Code that matches on Key must use the _NAME text, while the value
        /// 25 still follows the same numbering as its neighbours.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_CA = new KeyValuePair<string, int?>("STR_CA_NAME", 25);
        public static readonly KeyValuePair<string, int?> STR_CD = new KeyValuePair<string, int?>("STR_CD", 26);
        public static readonly KeyValuePair<string, int?> STR_CF = new KeyValuePair<string, int?>("STR_CF", 27);
        /// <summary>
        /// Comparing Value against a plain int works through lifted nullable comparison:
        /// STR_CG.Value == 28 is true, and the same test would simply be false if a value were ever
        /// null.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_CG = new KeyValuePair<string, int?>("STR_CG", 28);
        public static readonly KeyValuePair<string, int?> STR_CH = new KeyValuePair<string, int?>("STR_CH", 29);
        public static readonly KeyValuePair<string, int?> STR_CI = new KeyValuePair<string, int?>("STR_CI", 30);
        public static readonly KeyValuePair<string, int?> STR_CL = new KeyValuePair<string, int?>("STR_CL", 31);
        public static readonly KeyValuePair<string, int?> STR_CM = new KeyValuePair<string, int?>("STR_CM", 32);
        /// <summary>
        /// Keys are case-sensitive strings under ordinary string comparison, so "STR_DO" and
        /// "str_do" do not match; callers comparing keys need the exact upper-case text shown.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_CN = new KeyValuePair<string, int?>("STR_CN", 33);
        public static readonly KeyValuePair<string, int?> STR_CO = new KeyValuePair<string, int?>("STR_CO", 34);
        public static readonly KeyValuePair<string, int?> STR_CR = new KeyValuePair<string, int?>("STR_CR", 35);
        public static readonly KeyValuePair<string, int?> STR_CW = new KeyValuePair<string, int?>("STR_CW", 36);
        public static readonly KeyValuePair<string, int?> STR_CY = new KeyValuePair<string, int?>("STR_CY", 37);
        /// <summary>
        /// Second _NAME entry: field STR_CZ holds Key "STR_CZ_NAME" with value 38, so a search for
        /// the text "STR_CZ" finds nothing.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_CZ = new KeyValuePair<string, int?>("STR_CZ_NAME", 38);
        public static readonly KeyValuePair<string, int?> STR_DE = new KeyValuePair<string, int?>("STR_DE", 39);
        public static readonly KeyValuePair<string, int?> STR_DJ = new KeyValuePair<string, int?>("STR_DJ", 40);
        public static readonly KeyValuePair<string, int?> STR_DK = new KeyValuePair<string, int?>("STR_DK", 41);
        public static readonly KeyValuePair<string, int?> STR_DM = new KeyValuePair<string, int?>("STR_DM", 42);
        public static readonly KeyValuePair<string, int?> STR_DO = new KeyValuePair<string, int?>("STR_DO", 43);
        /// <summary>
        /// Third _NAME entry: field STR_DZ holds Key "STR_DZ_NAME" with value 44, the last entry of
        /// the D block.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_DZ = new KeyValuePair<string, int?>("STR_DZ_NAME", 44);
        public static readonly KeyValuePair<string, int?> STR_EC = new KeyValuePair<string, int?>("STR_EC", 45);
        public static readonly KeyValuePair<string, int?> STR_EE = new KeyValuePair<string, int?>("STR_EE", 46);
        public static readonly KeyValuePair<string, int?> STR_EG = new KeyValuePair<string, int?>("STR_EG", 47);
        public static readonly KeyValuePair<string, int?> STR_ES = new KeyValuePair<string, int?>("STR_ES", 48);
        public static readonly KeyValuePair<string, int?> STR_ET = new KeyValuePair<string, int?>("STR_ET", 49);
        /// <summary>
        /// Values follow declaration order and not any other scheme: STR_FI carries 50 because
        /// exactly fifty two-letter entries precede it, from STR_AE to STR_ET.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_FI = new KeyValuePair<string, int?>("STR_FI", 50);
        public static readonly KeyValuePair<string, int?> STR_FJ = new KeyValuePair<string, int?>("STR_FJ", 51);
        public static readonly KeyValuePair<string, int?> STR_FR = new KeyValuePair<string, int?>("STR_FR", 52);
        /// <summary>
        /// Fourth and fifth _NAME entries sit side by side: STR_GA holds "STR_GA_NAME" with 53 and
        /// STR_GB holds "STR_GB_NAME" with 54, while the remaining G entries keep keys equal to
        /// their field names.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_GA = new KeyValuePair<string, int?>("STR_GA_NAME", 53);
        public static readonly KeyValuePair<string, int?> STR_GB = new KeyValuePair<string, int?>("STR_GB_NAME", 54);
        public static readonly KeyValuePair<string, int?> STR_GD = new KeyValuePair<string, int?>("STR_GD", 55);
        public static readonly KeyValuePair<string, int?> STR_GE = new KeyValuePair<string, int?>("STR_GE", 56);
        public static readonly KeyValuePair<string, int?> STR_GH = new KeyValuePair<string, int?>("STR_GH", 57);
        public static readonly KeyValuePair<string, int?> STR_GM = new KeyValuePair<string, int?>("STR_GM", 58);
        /// <summary>
        /// No two fields share a key or a value, so a search by either Key or Value finds exactly
        /// one entry for any key or number in the list and none for numbers outside 0 to 157.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_GN = new KeyValuePair<string, int?>("STR_GN", 59);
        public static readonly KeyValuePair<string, int?> STR_GQ = new KeyValuePair<string, int?>("STR_GQ", 60);
        public static readonly KeyValuePair<string, int?> STR_GR = new KeyValuePair<string, int?>("STR_GR", 61);
        public static readonly KeyValuePair<string, int?> STR_GT = new KeyValuePair<string, int?>("STR_GT", 62);
        public static readonly KeyValuePair<string, int?> STR_GU = new KeyValuePair<string, int?>("STR_GU", 63);
        public static readonly KeyValuePair<string, int?> STR_GY = new KeyValuePair<string, int?>("STR_GY", 64);
        public static readonly KeyValuePair<string, int?> STR_HK = new KeyValuePair<string, int?>("STR_HK", 65);
        public static readonly KeyValuePair<string, int?> STR_HN = new KeyValuePair<string, int?>("STR_HN", 66);
        public static readonly KeyValuePair<string, int?> STR_HR = new KeyValuePair<string, int?>("STR_HR", 67);
        public static readonly KeyValuePair<string, int?> STR_HT = new KeyValuePair<string, int?>("STR_HT", 68);
        public static readonly KeyValuePair<string, int?> STR_HU = new KeyValuePair<string, int?>("STR_HU", 69);
        public static readonly KeyValuePair<string, int?> STR_ID = new KeyValuePair<string, int?>("STR_ID", 70);
        public static readonly KeyValuePair<string, int?> STR_IE = new KeyValuePair<string, int?>("STR_IE", 71);
        public static readonly KeyValuePair<string, int?> STR_IN = new KeyValuePair<string, int?>("STR_IN", 72);
        public static readonly KeyValuePair<string, int?> STR_IQ = new KeyValuePair<string, int?>("STR_IQ", 73);
        public static readonly KeyValuePair<string, int?> STR_IS = new KeyValuePair<string, int?>("STR_IS", 74);
        public static readonly KeyValuePair<string, int?> STR_IT = new KeyValuePair<string, int?>("STR_IT", 75);
        public static readonly KeyValuePair<string, int?> STR_JM = new KeyValuePair<string, int?>("STR_JM", 76);
        public static readonly KeyValuePair<string, int?> STR_JO = new KeyValuePair<string, int?>("STR_JO", 77);
        /// <summary>
        /// Each field is used as a whole pair, so Key gives the text and Value gives the number.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_JP = new KeyValuePair<string, int?>("STR_JP", 78);
        public static readonly KeyValuePair<string, int?> STR_KE = new KeyValuePair<string, int?>("STR_KE", 79);
        public static readonly KeyValuePair<string, int?> STR_KG = new KeyValuePair<string, int?>("STR_KG", 80);
        public static readonly KeyValuePair<string, int?> STR_KH = new KeyValuePair<string, int?>("STR_KH", 81);
        public static readonly KeyValuePair<string, int?> STR_KR = new KeyValuePair<string, int?>("STR_KR", 82);
        public static readonly KeyValuePair<string, int?> STR_KW = new KeyValuePair<string, int?>("STR_KW", 83);
        public static readonly KeyValuePair<string, int?> STR_KY = new KeyValuePair<string, int?>("STR_KY", 84);
        /// <summary>
        /// Sixth and seventh _NAME entries, again adjacent: STR_KZ holds "STR_KZ_NAME" with 85 and
        /// STR_LB holds "STR_LB_NAME" with 86, spanning the end of the K block and the start of the
        /// L block.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_KZ = new KeyValuePair<string, int?>("STR_KZ_NAME", 85);
        public static readonly KeyValuePair<string, int?> STR_LB = new KeyValuePair<string, int?>("STR_LB_NAME", 86);
        public static readonly KeyValuePair<string, int?> STR_LC = new KeyValuePair<string, int?>("STR_LC", 87);
        public static readonly KeyValuePair<string, int?> STR_LK = new KeyValuePair<string, int?>("STR_LK", 88);
        public static readonly KeyValuePair<string, int?> STR_LT = new KeyValuePair<string, int?>("STR_LT", 89);
        public static readonly KeyValuePair<string, int?> STR_LU = new KeyValuePair<string, int?>("STR_LU", 90);
        public static readonly KeyValuePair<string, int?> STR_LV = new KeyValuePair<string, int?>("STR_LV", 91);
        public static readonly KeyValuePair<string, int?> STR_LY = new KeyValuePair<string, int?>("STR_LY", 92);
        /// <summary>
        /// Eighth _NAME entry: field STR_MA holds Key "STR_MA_NAME" with value 93, the first of the
        /// M block, which runs to STR_MY at 103.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_MA = new KeyValuePair<string, int?>("STR_MA_NAME", 93);
        public static readonly KeyValuePair<string, int?> STR_ME = new KeyValuePair<string, int?>("STR_ME", 94);
        public static readonly KeyValuePair<string, int?> STR_MG = new KeyValuePair<string, int?>("STR_MG", 95);
        public static readonly KeyValuePair<string, int?> STR_MK = new KeyValuePair<string, int?>("STR_MK", 96);
        public static readonly KeyValuePair<string, int?> STR_ML = new KeyValuePair<string, int?>("STR_ML", 97);
        public static readonly KeyValuePair<string, int?> STR_MM = new KeyValuePair<string, int?>("STR_MM", 98);
        public static readonly KeyValuePair<string, int?> STR_MR = new KeyValuePair<string, int?>("STR_MR", 99);
        /// <summary>
        /// STR_MT is the entry whose value reaches 100; all values remain small non-negative
        /// integers, well inside int range.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_MT = new KeyValuePair<string, int?>("STR_MT", 100);
        public static readonly KeyValuePair<string, int?> STR_MU = new KeyValuePair<string, int?>("STR_MU", 101);
        public static readonly KeyValuePair<string, int?> STR_MX = new KeyValuePair<string, int?>("STR_MX", 102);
        public static readonly KeyValuePair<string, int?> STR_MY = new KeyValuePair<string, int?>("STR_MY", 103);
        public static readonly KeyValuePair<string, int?> STR_NC = new KeyValuePair<string, int?>("STR_NC", 104);
        public static readonly KeyValuePair<string, int?> STR_NE = new KeyValuePair<string, int?>("STR_NE", 105);
        public static readonly KeyValuePair<string, int?> STR_NG = new KeyValuePair<string, int?>("STR_NG", 106);
        public static readonly KeyValuePair<string, int?> STR_NI = new KeyValuePair<string, int?>("STR_NI", 107);
        /// <summary>
        /// Static readonly fields are initialized in textual order when the class is first touched,
        /// and each initializer here is an independent constant pair, so the order does not affect
        /// any field's value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_NL = new KeyValuePair<string, int?>("STR_NL", 108);
        public static readonly KeyValuePair<string, int?> STR_NO = new KeyValuePair<string, int?>("STR_NO", 109);
        public static readonly KeyValuePair<string, int?> STR_NP = new KeyValuePair<string, int?>("STR_NP", 110);
        public static readonly KeyValuePair<string, int?> STR_NZ = new KeyValuePair<string, int?>("STR_NZ", 111);
        public static readonly KeyValuePair<string, int?> STR_OM = new KeyValuePair<string, int?>("STR_OM", 112);
        public static readonly KeyValuePair<string, int?> STR_PA = new KeyValuePair<string, int?>("STR_PA", 113);
        public static readonly KeyValuePair<string, int?> STR_PE = new KeyValuePair<string, int?>("STR_PE", 114);
        public static readonly KeyValuePair<string, int?> STR_PG = new KeyValuePair<string, int?>("STR_PG", 115);
        public static readonly KeyValuePair<string, int?> STR_PH = new KeyValuePair<string, int?>("STR_PH", 116);
        public static readonly KeyValuePair<string, int?> STR_PK = new KeyValuePair<string, int?>("STR_PK", 117);
        /// <summary>
        /// STR_SA carries 128, and the S block continues to STR_SX at 139, twelve entries in all.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_PL = new KeyValuePair<string, int?>("STR_PL", 118);
        public static readonly KeyValuePair<string, int?> STR_PR = new KeyValuePair<string, int?>("STR_PR", 119);
        public static readonly KeyValuePair<string, int?> STR_PS = new KeyValuePair<string, int?>("STR_PS", 120);
        public static readonly KeyValuePair<string, int?> STR_PT = new KeyValuePair<string, int?>("STR_PT", 121);
        public static readonly KeyValuePair<string, int?> STR_PY = new KeyValuePair<string, int?>("STR_PY", 122);
        public static readonly KeyValuePair<string, int?> STR_QA = new KeyValuePair<string, int?>("STR_QA", 123);
        public static readonly KeyValuePair<string, int?> STR_RO = new KeyValuePair<string, int?>("STR_RO", 124);
        public static readonly KeyValuePair<string, int?> STR_RS = new KeyValuePair<string, int?>("STR_RS", 125);
        public static readonly KeyValuePair<string, int?> STR_RU = new KeyValuePair<string, int?>("STR_RU", 126);
        public static readonly KeyValuePair<string, int?> STR_RW = new KeyValuePair<string, int?>("STR_RW", 127);
        public static readonly KeyValuePair<string, int?> STR_SA = new KeyValuePair<string, int?>("STR_SA", 128);
        public static readonly KeyValuePair<string, int?> STR_SC = new KeyValuePair<string, int?>("STR_SC", 129);
        /// <summary>
        /// Declaration order and value order agree everywhere in the class, so sorting the fields
        /// by Value gives STR_GLOBAL first and then the two-letter suffixes alphabetically, as
        /// listed here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_SE = new KeyValuePair<string, int?>("STR_SE", 130);
        public static readonly KeyValuePair<string, int?> STR_SG = new KeyValuePair<string, int?>("STR_SG", 131);
        public static readonly KeyValuePair<string, int?> STR_SI = new KeyValuePair<string, int?>("STR_SI", 132);
        public static readonly KeyValuePair<string, int?> STR_SK = new KeyValuePair<string, int?>("STR_SK", 133);
        public static readonly KeyValuePair<string, int?> STR_SN = new KeyValuePair<string, int?>("STR_SN", 134);
        public static readonly KeyValuePair<string, int?> STR_SO = new KeyValuePair<string, int?>("STR_SO", 135);
        public static readonly KeyValuePair<string, int?> STR_SR = new KeyValuePair<string, int?>("STR_SR", 136);
        public static readonly KeyValuePair<string, int?> STR_SS = new KeyValuePair<string, int?>("STR_SS", 137);
        public static readonly KeyValuePair<string, int?> STR_SV = new KeyValuePair<string, int?>("STR_SV", 138);
        public static readonly KeyValuePair<string, int?> STR_SX = new KeyValuePair<string, int?>("STR_SX", 139);
        /// <summary>
        /// STR_TD opens the T block at 140, which runs to STR_TZ at 148.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_TD = new KeyValuePair<string, int?>("STR_TD", 140);
        public static readonly KeyValuePair<string, int?> STR_TG = new KeyValuePair<string, int?>("STR_TG", 141);
        public static readonly KeyValuePair<string, int?> STR_TH = new KeyValuePair<string, int?>("STR_TH", 142);
        public static readonly KeyValuePair<string, int?> STR_TM = new KeyValuePair<string, int?>("STR_TM", 143);
        public static readonly KeyValuePair<string, int?> STR_TN = new KeyValuePair<string, int?>("STR_TN", 144);
        public static readonly KeyValuePair<string, int?> STR_TR = new KeyValuePair<string, int?>("STR_TR", 145);
        public static readonly KeyValuePair<string, int?> STR_TT = new KeyValuePair<string, int?>("STR_TT", 146);
        public static readonly KeyValuePair<string, int?> STR_TW = new KeyValuePair<string, int?>("STR_TW", 147);
        public static readonly KeyValuePair<string, int?> STR_TZ = new KeyValuePair<string, int?>("STR_TZ", 148);
        public static readonly KeyValuePair<string, int?> STR_UA = new KeyValuePair<string, int?>("STR_UA", 149);
        public static readonly KeyValuePair<string, int?> STR_UG = new KeyValuePair<string, int?>("STR_UG", 150);
        /// <summary>
        /// STR_US carries 151; the U block runs from STR_UA at 149 to STR_UZ at 153.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_US = new KeyValuePair<string, int?>("STR_US", 151);
        public static readonly KeyValuePair<string, int?> STR_UY = new KeyValuePair<string, int?>("STR_UY", 152);
        public static readonly KeyValuePair<string, int?> STR_UZ = new KeyValuePair<string, int?>("STR_UZ", 153);
        public static readonly KeyValuePair<string, int?> STR_VE = new KeyValuePair<string, int?>("STR_VE", 154);
        public static readonly KeyValuePair<string, int?> STR_VN = new KeyValuePair<string, int?>("STR_VN", 155);
        /// <summary>
        /// STR_XK carries 156, the last entry before STR_ZA, so the highest value in the list stays
        /// 157.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_XK = new KeyValuePair<string, int?>("STR_XK", 156);
        /// <summary>
        /// Last and ninth _NAME entry: field STR_ZA holds Key "STR_ZA_NAME" with 157, the highest
        /// value; 158 entries in total, 0 through 157.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_ZA = new KeyValuePair<string, int?>("STR_ZA_NAME", 157);
    }
}
