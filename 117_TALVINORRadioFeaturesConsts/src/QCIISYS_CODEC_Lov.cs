/*
 * Holds a fixed table of named integer codes. Each entry is a public static readonly KeyValuePair
 * whose Key repeats the field's own name as a string and whose Value is the code. A caller that
 * reads one field gets both the name text and the number together. The runtime fills every field,
 * in declaration order, the first time any member of the class is touched, and nothing in the
 * class writes to them afterwards. Declaration order follows the numbers, which rise strictly
 * across all 139 entries from 0 to 24682, not the alphabetical or numeric order of the names.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The fields are static readonly rather than const, so they are not compile-time constants. A
    /// field's Value cannot be used as a switch case label or an attribute argument, and the class
    /// must be initialised before the first read. KeyValuePair is a struct whose Key and Value are
    /// read-only, so no entry can be altered through a field.
    /// </summary>
    [Serializable]
    public static class QCIISYS_CODEC_Lov
    {
        /// <summary>
        /// Comes first with Value 0, below every other code in the table. Its Value is a non-null
        /// 0, so a caller that tests HasValue or compares with null to spot an unset entry will not
        /// match this one. Because Value is int?, reading it as a plain int takes
        /// ID_BLANK_VALUE.Value.Value or GetValueOrDefault().
        /// </summary>
        public static readonly KeyValuePair<String, int?> ID_BLANK_VALUE = new KeyValuePair <String,int?>("ID_BLANK_VALUE",0);
        /// <summary>
        /// Entries are ordered by Value, not by name. STR_138 (2885) comes before STR_108 (2965),
        /// and in this stretch the names alternate between a 13x/14x suffix and a 10x/11x suffix as
        /// the numbers rise. Each Key string is typed by hand to match its field name, so renaming
        /// a field leaves the old text in Key unless the string is edited as well.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_138 = new KeyValuePair <String,int?>("STR_138",2885);
        public static readonly KeyValuePair<String, int?> STR_108 = new KeyValuePair <String,int?>("STR_108",2965);
        public static readonly KeyValuePair<String, int?> STR_139 = new KeyValuePair <String,int?>("STR_139",3047);
        public static readonly KeyValuePair<String, int?> STR_109 = new KeyValuePair <String,int?>("STR_109",3130);
        public static readonly KeyValuePair<String, int?> STR_140 = new KeyValuePair <String,int?>("STR_140",3217);
        public static readonly KeyValuePair<String, int?> STR_110 = new KeyValuePair <String,int?>("STR_110",3305);
        public static readonly KeyValuePair<String, int?> STR_141 = new KeyValuePair <String,int?>("STR_141",3396);
        /// <summary>
        /// Two-letter suffixes (CZ, CA, CB, DZ and so on) enter the sequence here and are placed
        /// purely by Value. STR_CZ at 3467 sits between STR_141 (3396) and STR_111 (3490), so a new
        /// entry must be inserted by its number, not grouped with similar names.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_CZ = new KeyValuePair <String,int?>("STR_CZ",3467);
        public static readonly KeyValuePair<String, int?> STR_111 = new KeyValuePair <String,int?>("STR_111",3490);
        public static readonly KeyValuePair<String, int?> STR_142 = new KeyValuePair <String,int?>("STR_142",3586);
        public static readonly KeyValuePair<String, int?> STR_CA = new KeyValuePair <String,int?>("STR_CA",3589);
        public static readonly KeyValuePair<String, int?> STR_112 = new KeyValuePair <String,int?>("STR_112",3685);
        public static readonly KeyValuePair<String, int?> STR_CB = new KeyValuePair <String,int?>("STR_CB",3715);
        public static readonly KeyValuePair<String, int?> STR_143 = new KeyValuePair <String,int?>("STR_143",3786);
        public static readonly KeyValuePair<String, int?> STR_DZ = new KeyValuePair <String,int?>("STR_DZ",3846);
        public static readonly KeyValuePair<String, int?> STR_113 = new KeyValuePair <String,int?>("STR_113",3890);
        public static readonly KeyValuePair<String, int?> STR_DA = new KeyValuePair <String,int?>("STR_DA",3981);
        public static readonly KeyValuePair<String, int?> STR_144 = new KeyValuePair <String,int?>("STR_144",3998);
        public static readonly KeyValuePair<String, int?> STR_114 = new KeyValuePair <String,int?>("STR_114",4108);
        public static readonly KeyValuePair<String, int?> STR_DB = new KeyValuePair <String,int?>("STR_DB",4121);
        public static readonly KeyValuePair<String, int?> STR_145 = new KeyValuePair <String,int?>("STR_145",4221);
        public static readonly KeyValuePair<String, int?> STR_EZ = new KeyValuePair <String,int?>("STR_EZ",4266);
        public static readonly KeyValuePair<String, int?> STR_115 = new KeyValuePair <String,int?>("STR_115",4337);
        public static readonly KeyValuePair<String, int?> STR_EA = new KeyValuePair <String,int?>("STR_EA",4416);
        public static readonly KeyValuePair<String, int?> STR_146 = new KeyValuePair <String,int?>("STR_146",4457);
        public static readonly KeyValuePair<String, int?> STR_EB = new KeyValuePair <String,int?>("STR_EB",4571);
        public static readonly KeyValuePair<String, int?> STR_116 = new KeyValuePair <String,int?>("STR_116",4579);
        public static readonly KeyValuePair<String, int?> STR_147 = new KeyValuePair <String,int?>("STR_147",4705);
        public static readonly KeyValuePair<String, int?> STR_FZ = new KeyValuePair <String,int?>("STR_FZ",4732);
        public static readonly KeyValuePair<String, int?> STR_117 = new KeyValuePair <String,int?>("STR_117",4835);
        public static readonly KeyValuePair<String, int?> STR_FA = new KeyValuePair <String,int?>("STR_FA",4898);
        public static readonly KeyValuePair<String, int?> STR_148 = new KeyValuePair <String,int?>("STR_148",4968);
        public static readonly KeyValuePair<String, int?> STR_FB = new KeyValuePair <String,int?>("STR_FB",5070);
        public static readonly KeyValuePair<String, int?> STR_118 = new KeyValuePair <String,int?>("STR_118",5105);
        /// <summary>
        /// Letter-plus-digit names begin here. The B entries step by exactly 450 while their digits
        /// are not in order: STR_B7 5175, STR_B8 5625, STR_B1 6075, STR_B0 6525, STR_B9 6975.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_B7 = new KeyValuePair <String,int?>("STR_B7",5175);
        public static readonly KeyValuePair<String, int?> STR_149 = new KeyValuePair <String,int?>("STR_149",5246);
        public static readonly KeyValuePair<String, int?> STR_GZ = new KeyValuePair <String,int?>("STR_GZ",5248);
        /// <summary>
        /// The C entries follow the same even step of 450, offset by 150 from the B entries: STR_C7
        /// 5325, STR_C8 5775, STR_C9 6225, STR_C0 6675, STR_C1 7125.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_C7 = new KeyValuePair <String,int?>("STR_C7",5325);
        public static readonly KeyValuePair<String, int?> STR_119 = new KeyValuePair <String,int?>("STR_119",5390);
        public static readonly KeyValuePair<String, int?> STR_GA = new KeyValuePair <String,int?>("STR_GA",5433);
        /// <summary>
        /// The A entries also step by 450, offset 300 above the B entries: STR_A7 5475, STR_A1
        /// 5925, STR_A9 6375, STR_A0 6825, STR_A8 7275. The digit in a name therefore gives no way
        /// to compute its code.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_A7 = new KeyValuePair <String,int?>("STR_A7",5475);
        public static readonly KeyValuePair<String, int?> STR_150 = new KeyValuePair <String,int?>("STR_150",5539);
        public static readonly KeyValuePair<String, int?> STR_GB = new KeyValuePair <String,int?>("STR_GB",5623);
        public static readonly KeyValuePair<String, int?> STR_B8 = new KeyValuePair <String,int?>("STR_B8",5625);
        public static readonly KeyValuePair<String, int?> STR_120 = new KeyValuePair <String,int?>("STR_120",5691);
        public static readonly KeyValuePair<String, int?> STR_C8 = new KeyValuePair <String,int?>("STR_C8",5775);
        public static readonly KeyValuePair<String, int?> STR_HZ = new KeyValuePair <String,int?>("STR_HZ",5821);
        public static readonly KeyValuePair<String, int?> STR_151 = new KeyValuePair <String,int?>("STR_151",5848);
        public static readonly KeyValuePair<String, int?> STR_A1 = new KeyValuePair <String,int?>("STR_A1",5925);
        public static readonly KeyValuePair<String, int?> STR_121 = new KeyValuePair <String,int?>("STR_121",6009);
        public static readonly KeyValuePair<String, int?> STR_HA = new KeyValuePair <String,int?>("STR_HA",6026);
        public static readonly KeyValuePair<String, int?> STR_B1 = new KeyValuePair <String,int?>("STR_B1",6075);
        public static readonly KeyValuePair<String, int?> STR_152 = new KeyValuePair <String,int?>("STR_152",6174);
        public static readonly KeyValuePair<String, int?> STR_C9 = new KeyValuePair <String,int?>("STR_C9",6225);
        public static readonly KeyValuePair<String, int?> STR_HB = new KeyValuePair <String,int?>("STR_HB",6237);
        public static readonly KeyValuePair<String, int?> STR_122 = new KeyValuePair <String,int?>("STR_122",6345);
        public static readonly KeyValuePair<String, int?> STR_A9 = new KeyValuePair <String,int?>("STR_A9",6375);
        public static readonly KeyValuePair<String, int?> STR_JZ = new KeyValuePair <String,int?>("STR_JZ",6457);
        public static readonly KeyValuePair<String, int?> STR_153 = new KeyValuePair <String,int?>("STR_153",6519);
        public static readonly KeyValuePair<String, int?> STR_B0 = new KeyValuePair <String,int?>("STR_B0",6525);
        public static readonly KeyValuePair<String, int?> STR_C0 = new KeyValuePair <String,int?>("STR_C0",6675);
        public static readonly KeyValuePair<String, int?> STR_JA = new KeyValuePair <String,int?>("STR_JA",6683);
        public static readonly KeyValuePair<String, int?> STR_123 = new KeyValuePair <String,int?>("STR_123",6699);
        public static readonly KeyValuePair<String, int?> STR_A0 = new KeyValuePair <String,int?>("STR_A0",6825);
        public static readonly KeyValuePair<String, int?> STR_154 = new KeyValuePair <String,int?>("STR_154",6883);
        public static readonly KeyValuePair<String, int?> STR_JB = new KeyValuePair <String,int?>("STR_JB",6918);
        public static readonly KeyValuePair<String, int?> STR_B9 = new KeyValuePair <String,int?>("STR_B9",6975);
        public static readonly KeyValuePair<String, int?> STR_124 = new KeyValuePair <String,int?>("STR_124",7073);
        public static readonly KeyValuePair<String, int?> STR_C1 = new KeyValuePair <String,int?>("STR_C1",7125);
        public static readonly KeyValuePair<String, int?> STR_KZ = new KeyValuePair <String,int?>("STR_KZ",7167);
        public static readonly KeyValuePair<String, int?> STR_155 = new KeyValuePair <String,int?>("STR_155",7268);
        public static readonly KeyValuePair<String, int?> STR_A8 = new KeyValuePair <String,int?>("STR_A8",7275);
        public static readonly KeyValuePair<String, int?> STR_KA = new KeyValuePair <String,int?>("STR_KA",7413);
        public static readonly KeyValuePair<String, int?> STR_125 = new KeyValuePair <String,int?>("STR_125",7468);
        /// <summary>
        /// The even A step breaks here. STR_A2 (7575) is only 300 above STR_A8 (7275). After that
        /// the step returns to 450: STR_A3 8025, STR_A4 8475, STR_A5 8925, STR_A6 9375.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_A2 = new KeyValuePair <String,int?>("STR_A2",7575);
        public static readonly KeyValuePair<String, int?> STR_156 = new KeyValuePair <String,int?>("STR_156",7674);
        /// <summary>
        /// STR_C2 (7725) is 600 above STR_C1 (7125). The C step then returns to 450 through STR_C3
        /// 8175, STR_C4 8625, STR_C5 9075 and STR_C6 9525.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_C2 = new KeyValuePair <String,int?>("STR_C2",7725);
        /// <summary>
        /// The B step doubles to 900 here. STR_B9 6975 is followed by STR_B2 7875, and STR_B2 by
        /// STR_B4 8775. It then returns to 450 with STR_B5 9225 and STR_B6 9675.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_B2 = new KeyValuePair <String,int?>("STR_B2",7875);
        public static readonly KeyValuePair<String, int?> STR_126 = new KeyValuePair <String,int?>("STR_126",7885);
        public static readonly KeyValuePair<String, int?> STR_LZ = new KeyValuePair <String,int?>("STR_LZ",7943);
        public static readonly KeyValuePair<String, int?> STR_A3 = new KeyValuePair <String,int?>("STR_A3",8025);
        public static readonly KeyValuePair<String, int?> STR_157 = new KeyValuePair <String,int?>("STR_157",8102);
        public static readonly KeyValuePair<String, int?> STR_C3 = new KeyValuePair <String,int?>("STR_C3",8175);
        public static readonly KeyValuePair<String, int?> STR_LA = new KeyValuePair <String,int?>("STR_LA",8222);
        public static readonly KeyValuePair<String, int?> STR_127 = new KeyValuePair <String,int?>("STR_127",8325);
        public static readonly KeyValuePair<String, int?> STR_A4 = new KeyValuePair <String,int?>("STR_A4",8475);
        public static readonly KeyValuePair<String, int?> STR_LB = new KeyValuePair <String,int?>("STR_LB",8511);
        public static readonly KeyValuePair<String, int?> STR_158 = new KeyValuePair <String,int?>("STR_158",8555);
        public static readonly KeyValuePair<String, int?> STR_C4 = new KeyValuePair <String,int?>("STR_C4",8625);
        public static readonly KeyValuePair<String, int?> STR_B4 = new KeyValuePair <String,int?>("STR_B4",8775);
        public static readonly KeyValuePair<String, int?> STR_128 = new KeyValuePair <String,int?>("STR_128",8790);
        public static readonly KeyValuePair<String, int?> STR_MZ = new KeyValuePair <String,int?>("STR_MZ",8810);
        public static readonly KeyValuePair<String, int?> STR_A5 = new KeyValuePair <String,int?>("STR_A5",8925);
        public static readonly KeyValuePair<String, int?> STR_159 = new KeyValuePair <String,int?>("STR_159",9032);
        public static readonly KeyValuePair<String, int?> STR_C5 = new KeyValuePair <String,int?>("STR_C5",9075);
        public static readonly KeyValuePair<String, int?> STR_MA = new KeyValuePair <String,int?>("STR_MA",9120);
        public static readonly KeyValuePair<String, int?> STR_B5 = new KeyValuePair <String,int?>("STR_B5",9225);
        public static readonly KeyValuePair<String, int?> STR_129 = new KeyValuePair <String,int?>("STR_129",9281);
        public static readonly KeyValuePair<String, int?> STR_A6 = new KeyValuePair <String,int?>("STR_A6",9375);
        public static readonly KeyValuePair<String, int?> STR_MB = new KeyValuePair <String,int?>("STR_MB",9441);
        public static readonly KeyValuePair<String, int?> STR_C6 = new KeyValuePair <String,int?>("STR_C6",9525);
        public static readonly KeyValuePair<String, int?> STR_160 = new KeyValuePair <String,int?>("STR_160",9537);
        public static readonly KeyValuePair<String, int?> STR_B6 = new KeyValuePair <String,int?>("STR_B6",9675);
        /// <summary>
        /// From here to the end only numbered names remain. Up to STR_179 the gap between
        /// neighbours grows at every step: 9799 to 10069 is 270, then 278, 285, 292, and so on,
        /// reaching 505 between STR_178 (18305) and STR_179 (18810).
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_130 = new KeyValuePair <String,int?>("STR_130",9799);
        public static readonly KeyValuePair<String, int?> STR_161 = new KeyValuePair <String,int?>("STR_161",10069);
        public static readonly KeyValuePair<String, int?> STR_131 = new KeyValuePair <String,int?>("STR_131",10347);
        public static readonly KeyValuePair<String, int?> STR_162 = new KeyValuePair <String,int?>("STR_162",10632);
        /// <summary>
        /// STR_189 follows STR_162 directly by Value (10632 to 10924, a gap of 292). Name suffixes
        /// jump from 162 to 189, so adding one to a suffix does not give the next code.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_189 = new KeyValuePair <String,int?>("STR_189",10924);
        public static readonly KeyValuePair<String, int?> STR_190 = new KeyValuePair <String,int?>("STR_190",11225);
        public static readonly KeyValuePair<String, int?> STR_191 = new KeyValuePair <String,int?>("STR_191",11534);
        public static readonly KeyValuePair<String, int?> STR_192 = new KeyValuePair <String,int?>("STR_192",11852);
        public static readonly KeyValuePair<String, int?> STR_193 = new KeyValuePair <String,int?>("STR_193",12178);
        public static readonly KeyValuePair<String, int?> STR_194 = new KeyValuePair <String,int?>("STR_194",12514);
        public static readonly KeyValuePair<String, int?> STR_195 = new KeyValuePair <String,int?>("STR_195",12858);
        public static readonly KeyValuePair<String, int?> STR_196 = new KeyValuePair <String,int?>("STR_196",13212);
        public static readonly KeyValuePair<String, int?> STR_197 = new KeyValuePair <String,int?>("STR_197",13576);
        public static readonly KeyValuePair<String, int?> STR_198 = new KeyValuePair <String,int?>("STR_198",13950);
        public static readonly KeyValuePair<String, int?> STR_199 = new KeyValuePair <String,int?>("STR_199",14334);
        /// <summary>
        /// STR_170 through STR_179 come after STR_199 because their Values (14729 up to 18810) are
        /// all above 14334. Ordering these fields by name would therefore put them out of numeric
        /// order.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_170 = new KeyValuePair <String,int?>("STR_170",14729);
        public static readonly KeyValuePair<String, int?> STR_171 = new KeyValuePair <String,int?>("STR_171",15135);
        public static readonly KeyValuePair<String, int?> STR_172 = new KeyValuePair <String,int?>("STR_172",15552);
        public static readonly KeyValuePair<String, int?> STR_173 = new KeyValuePair <String,int?>("STR_173",15980);
        public static readonly KeyValuePair<String, int?> STR_174 = new KeyValuePair <String,int?>("STR_174",16420);
        public static readonly KeyValuePair<String, int?> STR_175 = new KeyValuePair <String,int?>("STR_175",16872);
        public static readonly KeyValuePair<String, int?> STR_176 = new KeyValuePair <String,int?>("STR_176",17337);
        public static readonly KeyValuePair<String, int?> STR_177 = new KeyValuePair <String,int?>("STR_177",17815);
        public static readonly KeyValuePair<String, int?> STR_178 = new KeyValuePair <String,int?>("STR_178",18305);
        public static readonly KeyValuePair<String, int?> STR_179 = new KeyValuePair <String,int?>("STR_179",18810);
        /// <summary>
        /// In this last run the gaps no longer rise at every step. STR_179 to STR_200 is 492, then
        /// 589, 547, 507, 611, 566, 595, 629, 664 and finally 672.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_200 = new KeyValuePair <String,int?>("STR_200",19302);
        public static readonly KeyValuePair<String, int?> STR_201 = new KeyValuePair <String,int?>("STR_201",19891);
        public static readonly KeyValuePair<String, int?> STR_202 = new KeyValuePair <String,int?>("STR_202",20438);
        public static readonly KeyValuePair<String, int?> STR_203 = new KeyValuePair <String,int?>("STR_203",20945);
        public static readonly KeyValuePair<String, int?> STR_204 = new KeyValuePair <String,int?>("STR_204",21556);
        public static readonly KeyValuePair<String, int?> STR_205 = new KeyValuePair <String,int?>("STR_205",22122);
        public static readonly KeyValuePair<String, int?> STR_206 = new KeyValuePair <String,int?>("STR_206",22717);
        public static readonly KeyValuePair<String, int?> STR_207 = new KeyValuePair <String,int?>("STR_207",23346);
        public static readonly KeyValuePair<String, int?> STR_208 = new KeyValuePair <String,int?>("STR_208",24010);
        /// <summary>
        /// Holds the largest Value in the table, 24682. The class exposes no collection of its
        /// entries, so a caller that needs the highest code or the count of 139 entries has to
        /// reference the fields directly.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_209 = new KeyValuePair <String,int?>("STR_209",24682);
    }
}
