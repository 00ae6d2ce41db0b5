/*
 * Four fixed entries pair string keys equal to their field names with nullable integer codes 0 to
 * 3. DISABLED is 0, and the remaining three take 1, 2 and 3 in declaration order.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_FTINAALTTSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> EXITONLY = new KeyValuePair<string, int?>("EXITONLY", 1);
        public static readonly KeyValuePair<string, int?> PERIODICONLY = new KeyValuePair<string, int?>("PERIODICONLY", 2);
        public static readonly KeyValuePair<string, int?> PERIODEXIT = new KeyValuePair<string, int?>("PERIODEXIT", 3);
    }
}
