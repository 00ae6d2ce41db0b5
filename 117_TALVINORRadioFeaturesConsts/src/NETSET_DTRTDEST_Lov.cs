/*
 * Defines four named codes as string/nullable-int pairs, NONE 0, DATAROUTIP 1, DATAROUTOB 2 and
 * NONPC 3; NETSET_USBINDTRTDEST_Lov shares the first three but has no NONPC, so value 3 exists
 * only here.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_DTRTDEST_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> DATAROUTIP = new KeyValuePair<string, Int32?>("DATAROUTIP", 1);
        public static readonly KeyValuePair<string, Int32?> DATAROUTOB = new KeyValuePair<string, Int32?>("DATAROUTOB", 2);
        public static readonly KeyValuePair<string, Int32?> NONPC = new KeyValuePair<string, Int32?>("NONPC", 3);
    }
}
