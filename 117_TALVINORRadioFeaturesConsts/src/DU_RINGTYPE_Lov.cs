/*
 * Holds ring-type codes as pairs of a name string and an integer, where the string repeats the
 * field name so display text and stored value travel together.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class DU_RINGTYPE_Lov
	{
        /// <summary>
        /// NOSTYLE takes 0, and each RINGERn field takes code n, so RINGER1 through RINGER10 fill 1
        /// to 10 without gaps.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOSTYLE = new KeyValuePair<string, int?>("NOSTYLE", 0);
        public static readonly KeyValuePair<string, int?> RINGER1 = new KeyValuePair<string, int?>("RINGER1", 1);
        public static readonly KeyValuePair<string, int?> RINGER2 = new KeyValuePair<string, int?>("RINGER2", 2);
        public static readonly KeyValuePair<string, int?> RINGER3 = new KeyValuePair<string, int?>("RINGER3", 3);
        public static readonly KeyValuePair<string, int?> RINGER4 = new KeyValuePair<string, int?>("RINGER4", 4);
        public static readonly KeyValuePair<string, int?> RINGER5 = new KeyValuePair<string, int?>("RINGER5", 5);
        public static readonly KeyValuePair<string, int?> RINGER6 = new KeyValuePair<string, int?>("RINGER6", 6);
        public static readonly KeyValuePair<string, int?> RINGER7 = new KeyValuePair<string, int?>("RINGER7", 7);
        public static readonly KeyValuePair<string, int?> RINGER8 = new KeyValuePair<string, int?>("RINGER8", 8);
        public static readonly KeyValuePair<string, int?> RINGER9 = new KeyValuePair<string, int?>("RINGER9", 9);
        /// <summary>
        /// Each field is static and readonly, so no pair can be reassigned, and its key and value
        /// stay fixed for every reader.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGER10 = new KeyValuePair<string, int?>("RINGER10", 10);
	}
}
