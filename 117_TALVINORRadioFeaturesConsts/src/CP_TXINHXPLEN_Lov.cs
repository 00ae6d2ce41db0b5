/*
 * Holds nine pairs with consecutive values 0 through 8, starting with ALWAYS. Each key repeats its
 * field name, so each value equals the entry's position in the list counted from zero; for
 * example, MTCHCLRCD is fourth and holds 3.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_TXINHXPLEN_Lov
    {
        public static readonly KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 0);
        public static readonly KeyValuePair<string, int?> ONCORRCTPL = new KeyValuePair<string, int?>("ONCORRCTPL", 1);
        public static readonly KeyValuePair<string, int?> ONCHNNLFREE = new KeyValuePair<string, int?>("ONCHNNLFREE", 2);
        public static readonly KeyValuePair<string, int?> MTCHCLRCD = new KeyValuePair<string, int?>("MTCHCLRCD", 3);
        public static readonly KeyValuePair<string, int?> PASTTPLDPLLOCKOUT = new KeyValuePair<string, int?>("PASTTPLDPLLOCKOUT", 4);
        public static readonly KeyValuePair<string, int?> CARRIERGONETIMEREXPIRED = new KeyValuePair<string, int?>("CARRIERGONETIMEREXPIRED", 5);
        public static readonly KeyValuePair<string, int?> TPLDPLNOTDETECTED = new KeyValuePair<string, int?>("TPLDPLNOTDETECTED", 6);
        public static readonly KeyValuePair<string, int?> NOTPLDPLORPASTTPLDPL = new KeyValuePair<string, int?>("NOTPLDPLORPASTTPLDPL", 7);
        /// <summary>
        /// This last entry holds 8, so any value of 9 or more has no matching pair in this list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHNLFREEORNOTPLDPLBUTPASTTPLDPL = new KeyValuePair<string, int?>("CHNLFREEORNOTPLDPLBUTPASTTPLDPL", 8);
    }
}
