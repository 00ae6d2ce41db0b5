/*
 * Defines three named codes as string/nullable-int pairs, NONE 0, DATAROUTIP 1 and DATAROUTOB 2,
 * which matches NETSET_DTRTDEST_Lov without its NONPC entry at 3.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_USBINDTRTDEST_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> DATAROUTIP = new KeyValuePair<string, Int32?>("DATAROUTIP", 1);
        public static readonly KeyValuePair<string, Int32?> DATAROUTOB = new KeyValuePair<string, Int32?>("DATAROUTOB", 2);
    }
}
