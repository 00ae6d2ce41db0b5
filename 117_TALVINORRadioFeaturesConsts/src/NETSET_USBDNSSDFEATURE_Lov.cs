/*
 * Defines two codes, DISABLED 0 and SEC_90, whose value is 90, matching
 * NETSET_BLUETOOTHDNSSDFEATURE_Lov entry for entry.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_USBDNSSDFEATURE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> DISABLED = new KeyValuePair<string, Int32?>("DISABLED", 0);
        public static readonly KeyValuePair<string, Int32?> SEC_90 = new KeyValuePair<string, Int32?>("SEC_90", 90);
    }
}
