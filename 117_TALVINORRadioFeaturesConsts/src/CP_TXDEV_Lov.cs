/*
 * Maps STR_DISABLED to 0 and three ID keys to 1, 2 and 3. The values follow declaration order
 * rather than the numbers in the keys, so ID4 holds 1 and ID2PT5 holds 3.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_TXDEV_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 1);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 2);
        public static readonly KeyValuePair<string, int?> ID2PT5 = new KeyValuePair<string, int?>("ID2PT5", 3);
    }
}
