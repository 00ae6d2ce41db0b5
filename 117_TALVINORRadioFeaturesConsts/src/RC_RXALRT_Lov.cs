/*
 * Two fixed entries pair the string keys SILENT and RING, equal to their field names, with integer
 * codes 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_RXALRT_Lov
    {
        public static readonly KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 0);
        public static readonly KeyValuePair<string, int?> RING = new KeyValuePair<string, int?>("RING", 1);
    }
}
