/*
 * Fifteen fixed entries, each pairing a string key identical to its field name with a nullable
 * integer code. Codes run without gaps from 0 for NO_DISPLAY to 14 for
 * SEVEN_LINE_14FORCOVERTPORTABLE, and each code is used once, so a code maps back to exactly one
 * entry. The class is static and its fields are static readonly structs, so every read gives the
 * same key and code.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_DISPLATTY_Lov
    {
        public static readonly KeyValuePair<string, int?> NO_DISPLAY = new KeyValuePair<string, int?>("NO_DISPLAY", 0);
        public static readonly KeyValuePair<string, int?> ONE_LINE_14 = new KeyValuePair<string, int?>("ONE_LINE_14", 1);
        public static readonly KeyValuePair<string, int?> TWO_LINE_14 = new KeyValuePair<string, int?>("TWO_LINE_14", 2);
        /// <summary>
        /// Codes do not follow the line count in the key: ONE_LINE_8 is 3 while TWO_LINE_14 is 2,
        /// so sorting by code does not sort by line count.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONE_LINE_8 = new KeyValuePair<string, int?>("ONE_LINE_8", 3);
        public static readonly KeyValuePair<string, int?> ONE_LINE_11 = new KeyValuePair<string, int?>("ONE_LINE_11", 4);
        public static readonly KeyValuePair<string, int?> ONE_LINE_2 = new KeyValuePair<string, int?>("ONE_LINE_2", 5);
        public static readonly KeyValuePair<string, int?> FOUR_LINE_12 = new KeyValuePair<string, int?>("FOUR_LINE_12", 6);
        /// <summary>
        /// From here on, each key runs the size straight into further text with no separator. These
        /// keys still match their field names character for character.
        /// </summary>
        public static readonly KeyValuePair<string, int?> FOUR_LINE_16FORPATRIARCHPORTABLE = new KeyValuePair<string, int?>("FOUR_LINE_16FORPATRIARCHPORTABLE", 7);
        public static readonly KeyValuePair<string, int?> THREE_LINE_14FORMILLENNIUMCHO5 = new KeyValuePair<string, int?>("THREE_LINE_14FORMILLENNIUMCHO5", 8);
        public static readonly KeyValuePair<string, int?> FOUR_LINE_14FORPATRIARCHPORTABLE = new KeyValuePair<string, int?>("FOUR_LINE_14FORPATRIARCHPORTABLE", 9);
        public static readonly KeyValuePair<string, int?> TWO_LINE_8FORMANTARAYEXPRESSCH = new KeyValuePair<string, int?>("TWO_LINE_8FORMANTARAYEXPRESSCH", 10);
        public static readonly KeyValuePair<string, int?> SIX_LINE_16FORCOVERTPORTABLE = new KeyValuePair<string, int?>("SIX_LINE_16FORCOVERTPORTABLE", 11);
        public static readonly KeyValuePair<string, int?> EIGHT_LINE_16FORCOVERTPORTABLE = new KeyValuePair<string, int?>("EIGHT_LINE_16FORCOVERTPORTABLE", 12);
        public static readonly KeyValuePair<string, int?> TWELVE_LINE_16FORCOVERTPORTABLE = new KeyValuePair<string, int?>("TWELVE_LINE_16FORCOVERTPORTABLE", 13);
        public static readonly KeyValuePair<string, int?> SEVEN_LINE_14FORCOVERTPORTABLE = new KeyValuePair<string, int?>("SEVEN_LINE_14FORCOVERTPORTABLE", 14);
    }
}
