/*
 * Declares a fixed list of 42 name-value pairs as static read-only fields. Each pair has a string
 * key and a nullable integer code. Every key is the exact text of its own field name. The codes
 * run from 1 to 42 without gaps, in declaration order. The class has no methods, so code that
 * needs to go from a number back to its name must scan these fields itself.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The class is static and is never instantiated. Its fields are set once by the static
    /// initializer before first use and cannot be reassigned afterwards.
    /// </summary>
    [Serializable]
    public static class CP_RXTPLFREQINDEX_Lov
    {
        /// <summary>
        /// Codes start at 1, not 0, and none is null even though the value type is int?, so a null
        /// or 0 matches no entry here. Each key string repeats its field name, so renaming a field
        /// without editing the string leaves the two out of step.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_XZ_PH = new KeyValuePair<string, int?>("STR_XZ_PH", 1);
        public static readonly KeyValuePair<string, int?> STR_WZ_PH = new KeyValuePair<string, int?>("STR_WZ_PH", 2);
        public static readonly KeyValuePair<string, int?> STR_XA_PH = new KeyValuePair<string, int?>("STR_XA_PH", 3);
        public static readonly KeyValuePair<string, int?> STR_WA_PH = new KeyValuePair<string, int?>("STR_WA_PH", 4);
        public static readonly KeyValuePair<string, int?> STR_XB_PH = new KeyValuePair<string, int?>("STR_XB_PH", 5);
        public static readonly KeyValuePair<string, int?> STR_WB_PH = new KeyValuePair<string, int?>("STR_WB_PH", 6);
        public static readonly KeyValuePair<string, int?> STR_YZ_PH = new KeyValuePair<string, int?>("STR_YZ_PH", 7);
        public static readonly KeyValuePair<string, int?> STR_YA_PH = new KeyValuePair<string, int?>("STR_YA_PH", 8);
        public static readonly KeyValuePair<string, int?> STR_YB_PH = new KeyValuePair<string, int?>("STR_YB_PH", 9);
        public static readonly KeyValuePair<string, int?> STR_ZZ_PH = new KeyValuePair<string, int?>("STR_ZZ_PH", 10);
        public static readonly KeyValuePair<string, int?> STR_ZA_PH = new KeyValuePair<string, int?>("STR_ZA_PH", 11);
        public static readonly KeyValuePair<string, int?> STR_ZB_PH = new KeyValuePair<string, int?>("STR_ZB_PH", 12);
        /// <summary>
        /// From here the names follow a digit-then-letter pattern with three steps per digit (Z, A,
        /// B) for digits 1 to 6, each step adding one to the code. For example, STR_3A_PH is 10 +
        /// 3·3 + 1 = 20, where Z adds 0, A adds 1 and B adds 2.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_1Z_PH = new KeyValuePair<string, int?>("STR_1Z_PH", 13);
        public static readonly KeyValuePair<string, int?> STR_1A_PH = new KeyValuePair<string, int?>("STR_1A_PH", 14);
        public static readonly KeyValuePair<string, int?> STR_1B_PH = new KeyValuePair<string, int?>("STR_1B_PH", 15);
        public static readonly KeyValuePair<string, int?> STR_2Z_PH = new KeyValuePair<string, int?>("STR_2Z_PH", 16);
        public static readonly KeyValuePair<string, int?> STR_2A_PH = new KeyValuePair<string, int?>("STR_2A_PH", 17);
        public static readonly KeyValuePair<string, int?> STR_2B_PH = new KeyValuePair<string, int?>("STR_2B_PH", 18);
        public static readonly KeyValuePair<string, int?> STR_3Z_PH = new KeyValuePair<string, int?>("STR_3Z_PH", 19);
        public static readonly KeyValuePair<string, int?> STR_3A_PH = new KeyValuePair<string, int?>("STR_3A_PH", 20);
        public static readonly KeyValuePair<string, int?> STR_3B_PH = new KeyValuePair<string, int?>("STR_3B_PH", 21);
        public static readonly KeyValuePair<string, int?> STR_4Z_PH = new KeyValuePair<string, int?>("STR_4Z_PH", 22);
        public static readonly KeyValuePair<string, int?> STR_4A_PH = new KeyValuePair<string, int?>("STR_4A_PH", 23);
        public static readonly KeyValuePair<string, int?> STR_4B_PH = new KeyValuePair<string, int?>("STR_4B_PH", 24);
        public static readonly KeyValuePair<string, int?> STR_5Z_PH = new KeyValuePair<string, int?>("STR_5Z_PH", 25);
        public static readonly KeyValuePair<string, int?> STR_5A_PH = new KeyValuePair<string, int?>("STR_5A_PH", 26);
        public static readonly KeyValuePair<string, int?> STR_5B_PH = new KeyValuePair<string, int?>("STR_5B_PH", 27);
        public static readonly KeyValuePair<string, int?> STR_6Z_PH = new KeyValuePair<string, int?>("STR_6Z_PH", 28);
        public static readonly KeyValuePair<string, int?> STR_6A_PH = new KeyValuePair<string, int?>("STR_6A_PH", 29);
        public static readonly KeyValuePair<string, int?> STR_6B_PH = new KeyValuePair<string, int?>("STR_6B_PH", 30);
        /// <summary>
        /// The three-per-digit pattern stops after STR_7A_PH. After it, STR_M1_PH to STR_M7_PH are
        /// interleaved with STR_8Z_PH and STR_9Z_PH. Past 32, a code cannot be worked out from a
        /// name by formula and must be read from its field.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_7Z_PH = new KeyValuePair<string, int?>("STR_7Z_PH", 31);
        public static readonly KeyValuePair<string, int?> STR_7A_PH = new KeyValuePair<string, int?>("STR_7A_PH", 32);
        public static readonly KeyValuePair<string, int?> STR_M1_PH = new KeyValuePair<string, int?>("STR_M1_PH", 33);
        public static readonly KeyValuePair<string, int?> STR_8Z_PH = new KeyValuePair<string, int?>("STR_8Z_PH", 34);
        public static readonly KeyValuePair<string, int?> STR_M2_PH = new KeyValuePair<string, int?>("STR_M2_PH", 35);
        public static readonly KeyValuePair<string, int?> STR_M3_PH = new KeyValuePair<string, int?>("STR_M3_PH", 36);
        public static readonly KeyValuePair<string, int?> STR_M4_PH = new KeyValuePair<string, int?>("STR_M4_PH", 37);
        public static readonly KeyValuePair<string, int?> STR_9Z_PH = new KeyValuePair<string, int?>("STR_9Z_PH", 38);
        public static readonly KeyValuePair<string, int?> STR_M5_PH = new KeyValuePair<string, int?>("STR_M5_PH", 39);
        public static readonly KeyValuePair<string, int?> STR_M6_PH = new KeyValuePair<string, int?>("STR_M6_PH", 40);
        public static readonly KeyValuePair<string, int?> STR_M7_PH = new KeyValuePair<string, int?>("STR_M7_PH", 41);
        /// <summary>
        /// STR_0Z_PH comes last with 42 even though its digit is the lowest, so sorting these
        /// entries by key text does not give code order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_0Z_PH = new KeyValuePair<string, int?>("STR_0Z_PH", 42);
    }
}
