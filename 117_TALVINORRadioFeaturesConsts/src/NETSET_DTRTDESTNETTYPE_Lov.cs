/*
 * Defines three named codes as string/nullable-int pairs, CAI 0, PCBT 1 and PCUSB 2, with the same
 * keys and values as NETSET_USBINDTRTDESTNETTYPE_Lov.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_DTRTDESTNETTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> CAI = new KeyValuePair<string, Int32?>("CAI", 0);
        public static readonly KeyValuePair<string, Int32?> PCBT = new KeyValuePair<string, Int32?>("PCBT", 1);
        public static readonly KeyValuePair<string, Int32?> PCUSB = new KeyValuePair<string, Int32?>("PCUSB", 2);
    }
}
