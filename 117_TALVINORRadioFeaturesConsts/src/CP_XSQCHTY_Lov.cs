/*
 * Has the same keys and values as CP_TXSQCHTY_Lov: CSQ at 0, with TPL and DPL both at null, so
 * those two keys share one value.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_XSQCHTY_Lov
    {
        public static readonly KeyValuePair<string, int?> CSQ = new KeyValuePair<string, int?>("CSQ", 0);
        public static readonly KeyValuePair<string, int?> TPL = new KeyValuePair<string, int?>("TPL", null);
        public static readonly KeyValuePair<string, int?> DPL = new KeyValuePair<string, int?>("DPL", null);
    }
}
