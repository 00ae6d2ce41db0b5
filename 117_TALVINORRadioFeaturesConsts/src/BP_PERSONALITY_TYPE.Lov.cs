/*
 * Personality types as static readonly name/number pairs whose Key holds the entry text and Value
 * the number. Declaration order does not follow numeric order, so code that needs sorted entries
 * must sort by Value rather than rely on field order.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class BP_PERSTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> ANLGCONV = new KeyValuePair<string, int?>("ANLGCONV", 0);
        public static readonly KeyValuePair<string, int?> DGTLCONV6PT25 = new KeyValuePair<string, int?>("DGTLCONV6PT25", 1);
        public static readonly KeyValuePair<string, int?> CAPPLUSSYSCONV = new KeyValuePair<string, int?>("CAPPLUSSYSCONV", 2);
        public static readonly KeyValuePair<string, int?> CAPPLUSVOICECONV = new KeyValuePair<string, int?>("CAPPLUSVOICECONV", 3);
        public static readonly KeyValuePair<string, int?> CAPPLUSDATACONV = new KeyValuePair<string, int?>("CAPPLUSDATACONV", 4);
        /// <summary>
        /// LINKEDCAPPLUSSYSCONV is 6 but is declared before DMM at 5, so walking the fields in
        /// source order gives 4, 6, 5, 7, 8.
        /// </summary>
        public static readonly KeyValuePair<string, int?> LINKEDCAPPLUSSYSCONV = new KeyValuePair<string, int?>("LINKEDCAPPLUSSYSCONV", 6);
        public static readonly KeyValuePair<string, int?> DMM = new KeyValuePair<string, int?>("DMM", 5);
        public static readonly KeyValuePair<string, int?> LINKEDCAPPLUSVOICECONV = new KeyValuePair<string, int?>("LINKEDCAPPLUSVOICECONV", 7);
        public static readonly KeyValuePair<string, int?> LINKEDCAPPLUSDATACONV = new KeyValuePair<string, int?>("LINKEDCAPPLUSDATACONV", 8);
        /// <summary>
        /// SELECT5 carries 0, the same Value as ANLGCONV, so a stored 0 on its own does not say
        /// which of the two was chosen; only the Key tells them apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELECT5 = new KeyValuePair<string, int?>("SELECT5", 0);
        /// <summary>
        /// After SELECT5 the numbering resumes at 9 and runs without gaps to 11.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DMR3TRUNKING = new KeyValuePair<string, int?>("DMR3TRUNKING", 9);
        public static readonly KeyValuePair<string, int?> WAVE = new KeyValuePair<string, int?>("WAVE", 10);
        public static readonly KeyValuePair<string, int?> WAVEONCLOUD = new KeyValuePair<string, int?>("WAVEONCLOUD", 11);
    }
}
