/*
 * Lists eight hold-off choices whose key string is the stored number written as text.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// The values 1, 3, 7, 15, 31, 63, 127 and 255 are each one less than a power of two. Looking
    /// up "15" gives 15.
    /// </summary>
    [Serializable]
    public static class CommonTrkWideAdvancedAffiliationHoldOffsec_A7412_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_1 = new KeyValuePair<string, int?>("1", 1);
        
        public static readonly KeyValuePair<string, int?> ID_3 = new KeyValuePair<string, int?>("3", 3);

        public static readonly KeyValuePair<string, int?> ID_7 = new KeyValuePair<string, int?>("7", 7);

        public static readonly KeyValuePair<string, int?> ID_15 = new KeyValuePair<string, int?>("15", 15);
        
        public static readonly KeyValuePair<string, int?> ID_31 = new KeyValuePair<string, int?>("31", 31);

        public static readonly KeyValuePair<string, int?> ID_63 = new KeyValuePair<string, int?>("63", 63);

        public static readonly KeyValuePair<string, int?> ID_127 = new KeyValuePair<string, int?>("127", 127);

        public static readonly KeyValuePair<string, int?> ID_255 = new KeyValuePair<string, int?>("255", 255);
    }
}
