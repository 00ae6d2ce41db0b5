/*
 * Defines four named codes as string/nullable-int pairs, NONE 0, DECODE 1, ENCODE 2 and
 * DECODEENCODE 3; the keys are DECODE and ENCODE, not the DECODEONLY and ENCODEONLY spelling of
 * similar lists.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_DIGRMIOPTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> DECODE = new KeyValuePair<string, Int32?>("DECODE", 1);
        public static readonly KeyValuePair<string, Int32?> ENCODE = new KeyValuePair<string, Int32?>("ENCODE", 2);
        public static readonly KeyValuePair<string, Int32?> DECODEENCODE = new KeyValuePair<string, Int32?>("DECODEENCODE", 3);
    }
}
