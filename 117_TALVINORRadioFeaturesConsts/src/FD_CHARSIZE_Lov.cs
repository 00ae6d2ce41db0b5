/*
 * Defines two named codes as string/nullable-int pairs, ASCII with value 0 and UNICODE with value
 * 1.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_CHARSIZE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> ASCII = new KeyValuePair<string, Int32?>("ASCII", 0);
        public static readonly KeyValuePair<string, Int32?> UNICODE = new KeyValuePair<string, Int32?>("UNICODE", 1);
    }
}
