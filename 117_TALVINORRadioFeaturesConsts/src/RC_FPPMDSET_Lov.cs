/*
 * Three fixed entries pair string keys equal to their field names with nullable integer codes:
 * DISABLED is 0, USERMODE 1 and DEALERMODE 2.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_FPPMDSET_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> USERMODE = new KeyValuePair<string, int?>("USERMODE", 1);
        public static readonly KeyValuePair<string, int?> DEALERMODE = new KeyValuePair<string, int?>("DEALERMODE", 2);
    }
}
