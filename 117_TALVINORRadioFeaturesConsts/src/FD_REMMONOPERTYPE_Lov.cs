/*
 * Defines four named codes as string/nullable-int pairs, NONE 0, DECODEONLY 1, ENCODEONLY 2 and
 * DECODEENCODE 3; the layout matches the other operation-type lists, so the same value means the
 * same key text across them.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_REMMONOPERTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> DECODEONLY = new KeyValuePair<string, Int32?>("DECODEONLY", 1);
        public static readonly KeyValuePair<string, Int32?> ENCODEONLY = new KeyValuePair<string, Int32?>("ENCODEONLY", 2);
        public static readonly KeyValuePair<string, Int32?> DECODEENCODE = new KeyValuePair<string, Int32?>("DECODEENCODE", 3);
    }
}
