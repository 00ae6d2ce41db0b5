/*
 * Defines a fixed list of named codes, each a pair whose key repeats the field name as a string
 * and whose value is the integer code, so a caller gets a display name and a stored value
 * together.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class AU_TONE_Lov
	{
        /// <summary>
        /// TURNOFF takes code 0, and TONE1 to TONE10 each take the code equal to their number,
        /// giving eleven distinct codes from 0 to 10.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TURNOFF = new KeyValuePair<string, int?>("TURNOFF", 0);
        public static readonly KeyValuePair<string, int?> TONE1 = new KeyValuePair<string, int?>("TONE1", 1);
        public static readonly KeyValuePair<string, int?> TONE2 = new KeyValuePair<string, int?>("TONE2", 2);
        public static readonly KeyValuePair<string, int?> TONE3 = new KeyValuePair<string, int?>("TONE3", 3);
        public static readonly KeyValuePair<string, int?> TONE4 = new KeyValuePair<string, int?>("TONE4", 4);
        public static readonly KeyValuePair<string, int?> TONE5 = new KeyValuePair<string, int?>("TONE5", 5);
        public static readonly KeyValuePair<string, int?> TONE6 = new KeyValuePair<string, int?>("TONE6", 6);
        public static readonly KeyValuePair<string, int?> TONE7 = new KeyValuePair<string, int?>("TONE7", 7);
        public static readonly KeyValuePair<string, int?> TONE8 = new KeyValuePair<string, int?>("TONE8", 8);
        public static readonly KeyValuePair<string, int?> TONE9 = new KeyValuePair<string, int?>("TONE9", 9);
        /// <summary>
        /// TONE10 ends the range, so a stored code above 10 matches no entry in this list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TONE10 = new KeyValuePair<string, int?>("TONE10", 10);
	}
}
