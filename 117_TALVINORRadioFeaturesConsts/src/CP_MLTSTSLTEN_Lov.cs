/*
 * Pairs four keys with the values 0 through 3: NONE at 0, the two single-slot keys at 1 and 2, and
 * SLOT1AND2 at 3, which is the bitwise OR of 1 and 2.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_MLTSTSLTEN_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> MULTISITESLOT1 = new KeyValuePair<string, int?>("MULTISITESLOT1", 1);
        public static readonly KeyValuePair<string, int?> MULTISITESLOT2 = new KeyValuePair<string, int?>("MULTISITESLOT2", 2);
        public static readonly KeyValuePair<string, int?> SLOT1AND2 = new KeyValuePair<string, int?>("SLOT1AND2", 3);
    }
}
