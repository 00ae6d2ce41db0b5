/*
 * Two fixed entries pair the string keys INACTIVE and ACTIVE, equal to their field names, with
 * integer codes 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_OBACTBOOTSTATE_Lov
    {
        public static readonly KeyValuePair<string, int?> INACTIVE = new KeyValuePair<string, int?>("INACTIVE", 0);
        public static readonly KeyValuePair<string, int?> ACTIVE = new KeyValuePair<string, int?>("ACTIVE", 1);
    }
}
