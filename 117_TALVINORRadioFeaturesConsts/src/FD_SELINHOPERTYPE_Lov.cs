/*
 * Defines only two codes, NONE 0 and DECODEONLY 1, so values 2 and 3 match no entry here.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_SELINHOPERTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> DECODEONLY = new KeyValuePair<string, Int32?>("DECODEONLY", 1);
    }
}
