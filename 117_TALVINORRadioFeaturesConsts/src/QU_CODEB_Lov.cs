/*
 * Holds a fixed table of 139 named entries as static readonly KeyValuePair fields, each pairing a
 * string with a nullable int. The class has no methods, so callers reach an entry by its field
 * name and read its Key or Value. Each Key spells the same text as its own field name. The fields
 * are declared in strictly rising order of Value, from 0 up to 24682, and no Value appears twice.
 * The field names do not follow that order, so sorting the entries by Key gives a different
 * sequence than sorting by Value.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    /// <summary> QU_CODEB_Lov </summary>
    [Serializable]
    public static class QU_CODEB_Lov
    {
        /// <summary>
        /// Value 0 is the smallest in the table, and every later entry is greater. A static
        /// readonly slot cannot be reassigned once the type initializer has run. Because
        /// KeyValuePair is a struct, reading the field gives the caller a copy of the pair. The
        /// value type is int? even though each entry here sets a non-null number, so code needs
        /// .Value or GetValueOrDefault before plain int arithmetic.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_BLANK_VALUE =  new KeyValuePair<string, int?>( "ID_BLANK_VALUE", 0);
        /// <summary>
        /// Value order is not enforced by the compiler or checked at runtime; it holds only because
        /// the initializers are written that way. Comparison against an int uses lifted equality:
        /// STR_138.Value == 2885 is true, and the same test against null is false. From here, the
        /// names with numeric suffixes alternate between two runs, one rising from 138 and one from
        /// 108 (138, 108, 139, 109). Their Values rise as 2885, 2965, 3047, 3130.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_138 = new KeyValuePair<string, int?>("STR_138", 2885);
        public static readonly KeyValuePair<string, int?> STR_108 = new KeyValuePair<string, int?>("STR_108", 2965);
        public static readonly KeyValuePair<string, int?> STR_139 = new KeyValuePair<string, int?>("STR_139", 3047);
        public static readonly KeyValuePair<string, int?> STR_109 = new KeyValuePair<string, int?>("STR_109", 3130);
        public static readonly KeyValuePair<string, int?> STR_140 = new KeyValuePair<string, int?>("STR_140", 3217);
        public static readonly KeyValuePair<string, int?> STR_110 = new KeyValuePair<string, int?>("STR_110", 3305);
        public static readonly KeyValuePair<string, int?> STR_141 = new KeyValuePair<string, int?>("STR_141", 3396);
        /// <summary>
        /// Ordinal string comparison puts digits before letters, so "STR_138" sorts ahead of
        /// "STR_CZ" by Key. By Value, though, STR_CZ (3467) lies between STR_141 (3396) and STR_111
        /// (3490). Names ending in Z, A and B come in groups that share a leading letter, here CZ
        /// 3467, CA 3589 and CB 3715. Within each letter group, Z has the lowest Value, then A,
        /// then B.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_CZ = new KeyValuePair<string, int?>("STR_CZ", 3467);
        public static readonly KeyValuePair<string, int?> STR_111 = new KeyValuePair<string, int?>("STR_111", 3490);
        public static readonly KeyValuePair<string, int?> STR_142 = new KeyValuePair<string, int?>("STR_142", 3586);
        public static readonly KeyValuePair<string, int?> STR_CA = new KeyValuePair<string, int?>("STR_CA", 3589);
        public static readonly KeyValuePair<string, int?> STR_112 = new KeyValuePair<string, int?>("STR_112", 3685);
        public static readonly KeyValuePair<string, int?> STR_CB = new KeyValuePair<string, int?>("STR_CB", 3715);
        public static readonly KeyValuePair<string, int?> STR_143 = new KeyValuePair<string, int?>("STR_143", 3786);
        /// <summary>
        /// The D group repeats the C pattern: DZ 3846, DA 3981, DB 4121. Its members sit between
        /// numeric entries rather than next to each other, so a reader cannot find a group by
        /// scanning a contiguous block.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_DZ = new KeyValuePair<string, int?>("STR_DZ", 3846);
        public static readonly KeyValuePair<string, int?> STR_113 = new KeyValuePair<string, int?>("STR_113", 3890);
        public static readonly KeyValuePair<string, int?> STR_DA = new KeyValuePair<string, int?>("STR_DA", 3981);
        public static readonly KeyValuePair<string, int?> STR_144 = new KeyValuePair<string, int?>("STR_144", 3998);
        public static readonly KeyValuePair<string, int?> STR_114 = new KeyValuePair<string, int?>("STR_114", 4108);
        public static readonly KeyValuePair<string, int?> STR_DB = new KeyValuePair<string, int?>("STR_DB", 4121);
        public static readonly KeyValuePair<string, int?> STR_145 = new KeyValuePair<string, int?>("STR_145", 4221);
        /// <summary>
        /// The E group runs EZ 4266, EA 4416, EB 4571. The numeric runs keep alternating between
        /// the 11x and 14x suffixes around it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_EZ = new KeyValuePair<string, int?>("STR_EZ", 4266);
        public static readonly KeyValuePair<string, int?> STR_115 = new KeyValuePair<string, int?>("STR_115", 4337);
        public static readonly KeyValuePair<string, int?> STR_EA = new KeyValuePair<string, int?>("STR_EA", 4416);
        public static readonly KeyValuePair<string, int?> STR_146 = new KeyValuePair<string, int?>("STR_146", 4457);
        public static readonly KeyValuePair<string, int?> STR_EB = new KeyValuePair<string, int?>("STR_EB", 4571);
        public static readonly KeyValuePair<string, int?> STR_116 = new KeyValuePair<string, int?>("STR_116", 4579);
        public static readonly KeyValuePair<string, int?> STR_147 = new KeyValuePair<string, int?>("STR_147", 4705);
        public static readonly KeyValuePair<string, int?> STR_FZ = new KeyValuePair<string, int?>("STR_FZ", 4732);
        public static readonly KeyValuePair<string, int?> STR_117 = new KeyValuePair<string, int?>("STR_117", 4835);
        public static readonly KeyValuePair<string, int?> STR_FA = new KeyValuePair<string, int?>("STR_FA", 4898);
        public static readonly KeyValuePair<string, int?> STR_148 = new KeyValuePair<string, int?>("STR_148", 4968);
        public static readonly KeyValuePair<string, int?> STR_FB = new KeyValuePair<string, int?>("STR_FB", 5070);
        public static readonly KeyValuePair<string, int?> STR_118 = new KeyValuePair<string, int?>("STR_118", 5105);
        /// <summary>
        /// Names made of A, B or C plus one digit start here and interleave with the other runs.
        /// Taken in declaration order, each one is 150 above the one before it: B7 5175, C7 5325,
        /// A7 5475, B8 5625. There are two exceptions, where the step is 300 (A8 7275 to A2 7575,
        /// and C3 8175 to A4 8475). Every Value in this family ends in 25 or 75.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_B7 = new KeyValuePair<string, int?>("STR_B7", 5175);
        public static readonly KeyValuePair<string, int?> STR_149 = new KeyValuePair<string, int?>("STR_149", 5246);
        public static readonly KeyValuePair<string, int?> STR_GZ = new KeyValuePair<string, int?>("STR_GZ", 5248);
        public static readonly KeyValuePair<string, int?> STR_C7 = new KeyValuePair<string, int?>("STR_C7", 5325);
        public static readonly KeyValuePair<string, int?> STR_119 = new KeyValuePair<string, int?>("STR_119", 5390);
        public static readonly KeyValuePair<string, int?> STR_GA = new KeyValuePair<string, int?>("STR_GA", 5433);
        public static readonly KeyValuePair<string, int?> STR_A7 = new KeyValuePair<string, int?>("STR_A7", 5475);
        public static readonly KeyValuePair<string, int?> STR_150 = new KeyValuePair<string, int?>("STR_150", 5539);
        public static readonly KeyValuePair<string, int?> STR_GB = new KeyValuePair<string, int?>("STR_GB", 5623);
        public static readonly KeyValuePair<string, int?> STR_B8 = new KeyValuePair<string, int?>("STR_B8", 5625);
        public static readonly KeyValuePair<string, int?> STR_120 = new KeyValuePair<string, int?>("STR_120", 5691);
        public static readonly KeyValuePair<string, int?> STR_C8 = new KeyValuePair<string, int?>("STR_C8", 5775);
        public static readonly KeyValuePair<string, int?> STR_HZ = new KeyValuePair<string, int?>("STR_HZ", 5821);
        public static readonly KeyValuePair<string, int?> STR_151 = new KeyValuePair<string, int?>("STR_151", 5848);
        /// <summary>
        /// The digit in these names does not follow Value order. A1 is 5925, A9 is 6375, A0 is
        /// 6825, A8 is 7275 and A2 is 7575. Sorting by Key would therefore put A0 first, although
        /// A7 (5475) holds the lowest Value of the A-digit names.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_A1 = new KeyValuePair<string, int?>("STR_A1", 5925);
        public static readonly KeyValuePair<string, int?> STR_121 = new KeyValuePair<string, int?>("STR_121", 6009);
        public static readonly KeyValuePair<string, int?> STR_HA = new KeyValuePair<string, int?>("STR_HA", 6026);
        public static readonly KeyValuePair<string, int?> STR_B1 = new KeyValuePair<string, int?>("STR_B1", 6075);
        public static readonly KeyValuePair<string, int?> STR_152 = new KeyValuePair<string, int?>("STR_152", 6174);
        public static readonly KeyValuePair<string, int?> STR_C9 = new KeyValuePair<string, int?>("STR_C9", 6225);
        public static readonly KeyValuePair<string, int?> STR_HB = new KeyValuePair<string, int?>("STR_HB", 6237);
        public static readonly KeyValuePair<string, int?> STR_122 = new KeyValuePair<string, int?>("STR_122", 6345);
        public static readonly KeyValuePair<string, int?> STR_A9 = new KeyValuePair<string, int?>("STR_A9", 6375);
        /// <summary>
        /// JZ 6457, JA 6683 and JB 6918 continue the Z-then-A-then-B rule. The spacing inside this
        /// group is 226 and then 235, so the groups do not share a fixed step.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_JZ = new KeyValuePair<string, int?>("STR_JZ", 6457);
        public static readonly KeyValuePair<string, int?> STR_153 = new KeyValuePair<string, int?>("STR_153", 6519);
        public static readonly KeyValuePair<string, int?> STR_B0 = new KeyValuePair<string, int?>("STR_B0", 6525);
        public static readonly KeyValuePair<string, int?> STR_C0 = new KeyValuePair<string, int?>("STR_C0", 6675);
        public static readonly KeyValuePair<string, int?> STR_JA = new KeyValuePair<string, int?>("STR_JA", 6683);
        public static readonly KeyValuePair<string, int?> STR_123 = new KeyValuePair<string, int?>("STR_123", 6699);
        public static readonly KeyValuePair<string, int?> STR_A0 = new KeyValuePair<string, int?>("STR_A0", 6825);
        public static readonly KeyValuePair<string, int?> STR_154 = new KeyValuePair<string, int?>("STR_154", 6883);
        public static readonly KeyValuePair<string, int?> STR_JB = new KeyValuePair<string, int?>("STR_JB", 6918);
        public static readonly KeyValuePair<string, int?> STR_B9 = new KeyValuePair<string, int?>("STR_B9", 6975);
        public static readonly KeyValuePair<string, int?> STR_124 = new KeyValuePair<string, int?>("STR_124", 7073);
        public static readonly KeyValuePair<string, int?> STR_C1 = new KeyValuePair<string, int?>("STR_C1", 7125);
        /// <summary>
        /// The K group has two entries, KZ 7167 and KA 7413, and they still follow the Z-before-A
        /// order of Values.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_KZ = new KeyValuePair<string, int?>("STR_KZ", 7167);
        public static readonly KeyValuePair<string, int?> STR_155 = new KeyValuePair<string, int?>("STR_155", 7268);
        public static readonly KeyValuePair<string, int?> STR_A8 = new KeyValuePair<string, int?>("STR_A8", 7275);
        public static readonly KeyValuePair<string, int?> STR_KA = new KeyValuePair<string, int?>("STR_KA", 7413);
        public static readonly KeyValuePair<string, int?> STR_125 = new KeyValuePair<string, int?>("STR_125", 7468);
        public static readonly KeyValuePair<string, int?> STR_A2 = new KeyValuePair<string, int?>("STR_A2", 7575);
        public static readonly KeyValuePair<string, int?> STR_156 = new KeyValuePair<string, int?>("STR_156", 7674);
        public static readonly KeyValuePair<string, int?> STR_C2 = new KeyValuePair<string, int?>("STR_C2", 7725);
        public static readonly KeyValuePair<string, int?> STR_B2 = new KeyValuePair<string, int?>("STR_B2", 7875);
        public static readonly KeyValuePair<string, int?> STR_126 = new KeyValuePair<string, int?>("STR_126", 7885);
        /// <summary>
        /// LZ 7943, LA 8222 and LB 8511 are spaced 279 and 289 apart. This is wider than the C
        /// group's 122 and 126, so the spacing within a group changes from one group to the next.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_LZ = new KeyValuePair<string, int?>("STR_LZ", 7943);
        public static readonly KeyValuePair<string, int?> STR_A3 = new KeyValuePair<string, int?>("STR_A3", 8025);
        public static readonly KeyValuePair<string, int?> STR_157 = new KeyValuePair<string, int?>("STR_157", 8102);
        public static readonly KeyValuePair<string, int?> STR_C3 = new KeyValuePair<string, int?>("STR_C3", 8175);
        public static readonly KeyValuePair<string, int?> STR_LA = new KeyValuePair<string, int?>("STR_LA", 8222);
        public static readonly KeyValuePair<string, int?> STR_127 = new KeyValuePair<string, int?>("STR_127", 8325);
        public static readonly KeyValuePair<string, int?> STR_A4 = new KeyValuePair<string, int?>("STR_A4", 8475);
        public static readonly KeyValuePair<string, int?> STR_LB = new KeyValuePair<string, int?>("STR_LB", 8511);
        public static readonly KeyValuePair<string, int?> STR_158 = new KeyValuePair<string, int?>("STR_158", 8555);
        public static readonly KeyValuePair<string, int?> STR_C4 = new KeyValuePair<string, int?>("STR_C4", 8625);
        public static readonly KeyValuePair<string, int?> STR_B4 = new KeyValuePair<string, int?>("STR_B4", 8775);
        public static readonly KeyValuePair<string, int?> STR_128 = new KeyValuePair<string, int?>("STR_128", 8790);
        /// <summary>
        /// MZ 8810, MA 9120 and MB 9441 form the last lettered group. STR_128 (8790) sits just 20
        /// below MZ, the smallest gap between any numeric entry and its lettered neighbour in the
        /// table.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_MZ = new KeyValuePair<string, int?>("STR_MZ", 8810);
        public static readonly KeyValuePair<string, int?> STR_A5 = new KeyValuePair<string, int?>("STR_A5", 8925);
        public static readonly KeyValuePair<string, int?> STR_159 = new KeyValuePair<string, int?>("STR_159", 9032);
        public static readonly KeyValuePair<string, int?> STR_C5 = new KeyValuePair<string, int?>("STR_C5", 9075);
        public static readonly KeyValuePair<string, int?> STR_MA = new KeyValuePair<string, int?>("STR_MA", 9120);
        public static readonly KeyValuePair<string, int?> STR_B5 = new KeyValuePair<string, int?>("STR_B5", 9225);
        public static readonly KeyValuePair<string, int?> STR_129 = new KeyValuePair<string, int?>("STR_129", 9281);
        public static readonly KeyValuePair<string, int?> STR_A6 = new KeyValuePair<string, int?>("STR_A6", 9375);
        public static readonly KeyValuePair<string, int?> STR_MB = new KeyValuePair<string, int?>("STR_MB", 9441);
        public static readonly KeyValuePair<string, int?> STR_C6 = new KeyValuePair<string, int?>("STR_C6", 9525);
        public static readonly KeyValuePair<string, int?> STR_160 = new KeyValuePair<string, int?>("STR_160", 9537);
        /// <summary>
        /// B6 at 9675 is the last field whose name contains a letter after the underscore. From
        /// here to the end, only numeric names follow.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_B6 = new KeyValuePair<string, int?>("STR_B6", 9675);
        /// <summary>
        /// In the tail, the step between neighbours widens from 124 (9675 to 9799) to 270 (9799 to
        /// 10069). It reaches 672 at the last pair, so the gaps here are much larger than in the
        /// interleaved section above.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_130 = new KeyValuePair<string, int?>("STR_130", 9799);
        public static readonly KeyValuePair<string, int?> STR_161 = new KeyValuePair<string, int?>("STR_161", 10069);
        public static readonly KeyValuePair<string, int?> STR_131 = new KeyValuePair<string, int?>("STR_131", 10347);
        public static readonly KeyValuePair<string, int?> STR_162 = new KeyValuePair<string, int?>("STR_162", 10632);
        /// <summary>
        /// The numeric suffixes jump from 162 to 189 here and count up to 199. They then restart at
        /// 170 to 179 and finish with 200 to 209, while the Values keep rising. Ordering by Key
        /// puts "STR_170" ahead of "STR_189", so a Key sort would list STR_170 (14729) before
        /// STR_189 (10924), reversing their Value order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_189 = new KeyValuePair<string, int?>("STR_189", 10924);
        public static readonly KeyValuePair<string, int?> STR_190 = new KeyValuePair<string, int?>("STR_190", 11225);
        public static readonly KeyValuePair<string, int?> STR_191 = new KeyValuePair<string, int?>("STR_191", 11534);
        public static readonly KeyValuePair<string, int?> STR_192 = new KeyValuePair<string, int?>("STR_192", 11852);
        public static readonly KeyValuePair<string, int?> STR_193 = new KeyValuePair<string, int?>("STR_193", 12178);
        public static readonly KeyValuePair<string, int?> STR_194 = new KeyValuePair<string, int?>("STR_194", 12514);
        public static readonly KeyValuePair<string, int?> STR_195 = new KeyValuePair<string, int?>("STR_195", 12858);
        public static readonly KeyValuePair<string, int?> STR_196 = new KeyValuePair<string, int?>("STR_196", 13212);
        public static readonly KeyValuePair<string, int?> STR_197 = new KeyValuePair<string, int?>("STR_197", 13576);
        public static readonly KeyValuePair<string, int?> STR_198 = new KeyValuePair<string, int?>("STR_198", 13950);
        public static readonly KeyValuePair<string, int?> STR_199 = new KeyValuePair<string, int?>("STR_199", 14334);
        /// <summary>
        /// STR_170 comes straight after STR_199 in declaration order, and the Value rises from
        /// 14334 to 14729 (a step of 395). So the suffix going down at this point does not mean the
        /// Value goes down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_170 = new KeyValuePair<string, int?>("STR_170", 14729);
        public static readonly KeyValuePair<string, int?> STR_171 = new KeyValuePair<string, int?>("STR_171", 15135);
        public static readonly KeyValuePair<string, int?> STR_172 = new KeyValuePair<string, int?>("STR_172", 15552);
        public static readonly KeyValuePair<string, int?> STR_173 = new KeyValuePair<string, int?>("STR_173", 15980);
        public static readonly KeyValuePair<string, int?> STR_174 = new KeyValuePair<string, int?>("STR_174", 16420);
        public static readonly KeyValuePair<string, int?> STR_175 = new KeyValuePair<string, int?>("STR_175", 16872);
        public static readonly KeyValuePair<string, int?> STR_176 = new KeyValuePair<string, int?>("STR_176", 17337);
        public static readonly KeyValuePair<string, int?> STR_177 = new KeyValuePair<string, int?>("STR_177", 17815);
        public static readonly KeyValuePair<string, int?> STR_178 = new KeyValuePair<string, int?>("STR_178", 18305);
        public static readonly KeyValuePair<string, int?> STR_179 = new KeyValuePair<string, int?>("STR_179", 18810);
        /// <summary>
        /// The steps in this last run are uneven. STR_179 to STR_200 is 492, then come 589, 547,
        /// 507 and 611. No fixed step or ratio rebuilds one Value from its neighbour, so each entry
        /// must be read from its own initializer.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_200 = new KeyValuePair<string, int?>("STR_200", 19302);
        public static readonly KeyValuePair<string, int?> STR_201 = new KeyValuePair<string, int?>("STR_201", 19891);
        public static readonly KeyValuePair<string, int?> STR_202 = new KeyValuePair<string, int?>("STR_202", 20438);
        public static readonly KeyValuePair<string, int?> STR_203 = new KeyValuePair<string, int?>("STR_203", 20945);
        public static readonly KeyValuePair<string, int?> STR_204 = new KeyValuePair<string, int?>("STR_204", 21556);
        public static readonly KeyValuePair<string, int?> STR_205 = new KeyValuePair<string, int?>("STR_205", 22122);
        public static readonly KeyValuePair<string, int?> STR_206 = new KeyValuePair<string, int?>("STR_206", 22717);
        public static readonly KeyValuePair<string, int?> STR_207 = new KeyValuePair<string, int?>("STR_207", 23346);
        public static readonly KeyValuePair<string, int?> STR_208 = new KeyValuePair<string, int?>("STR_208", 24010);
        /// <summary>
        /// STR_209 is both the last field and the largest Value, so the table spans 0 to 24682. A
        /// new entry placed after it keeps the rising order only if its Value exceeds 24682.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_209 = new KeyValuePair<string, int?>("STR_209", 24682);
    }
}
