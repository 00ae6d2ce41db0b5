/*
 * Lists five call-type codes, 1 to 5, as name-and-number pairs. No entry uses 0, so a zero or null
 * Value matches none of them.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CAPPLUSUCL_CALLTYPE_Lov
    {
        /// <summary>
        /// Each Key repeats its field name, and the codes rise by one in declaration order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CAPPLUSGRPCALL = new KeyValuePair<string, int?>("CAPPLUSGRPCALL", 1);
        public static readonly KeyValuePair<string, int?> CAPPLUSPRIVCALL = new KeyValuePair<string, int?>("CAPPLUSPRIVCALL", 2);
        public static readonly KeyValuePair<string, int?> CAPPLUSDGTLALLSYSCALL = new KeyValuePair<string, int?>("CAPPLUSDGTLALLSYSCALL", 3);
        public static readonly KeyValuePair<string, int?> CAPPLUSDISPATCHER = new KeyValuePair<string, int?>("CAPPLUSDISPATCHER", 4);
        public static readonly KeyValuePair<string, int?> CAPPLUSPC = new KeyValuePair<string, int?>("CAPPLUSPC", 5);
    }
}
