/*
 * Lists four choices as read-only pairs: NONE at 0, then COMPANDING, FLUTTERFIGHTER and HEARCLEAR
 * at 1, 2 and 3, with each key string repeating its field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_HCS_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> COMPANDING = new KeyValuePair<string, int?>("COMPANDING", 1);
        public static readonly KeyValuePair<string, int?> FLUTTERFIGHTER = new KeyValuePair<string, int?>("FLUTTERFIGHTER", 2);
        public static readonly KeyValuePair<string, int?> HEARCLEAR = new KeyValuePair<string, int?>("HEARCLEAR", 3);
    }
}
