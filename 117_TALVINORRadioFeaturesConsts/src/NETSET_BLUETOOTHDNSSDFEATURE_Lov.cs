/*
 * Defines two codes, DISABLED 0 and SEC_90, whose value is 90, the number in its name, rather than
 * a list position.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_BLUETOOTHDNSSDFEATURE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> DISABLED = new KeyValuePair<string, Int32?>("DISABLED", 0);
        public static readonly KeyValuePair<string, Int32?> SEC_90 = new KeyValuePair<string, Int32?>("SEC_90", 90);
    }
}
