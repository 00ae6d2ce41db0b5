/*
 * Defines four named codes as string/nullable-int pairs, NONE 0, AUTOONLY 1, MANUALONLY 2 and
 * MANUALAUTO 3, with keys repeating the field names and every value set.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_RPTRACCOPERTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> AUTOONLY = new KeyValuePair<string, Int32?>("AUTOONLY", 1);
        public static readonly KeyValuePair<string, Int32?> MANUALONLY = new KeyValuePair<string, Int32?>("MANUALONLY", 2);
        public static readonly KeyValuePair<string, Int32?> MANUALAUTO = new KeyValuePair<string, Int32?>("MANUALAUTO", 3);
    }
}
