/*
 * Two fixed entries pair a string key, equal to the field name, with integer code 0 for DISABLED
 * or 1 for NORMAL.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_AVCRSPCURV_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 1);
    }
}
