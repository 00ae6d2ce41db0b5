/*
 * Defines four named codes as string/nullable-int pairs, STR_DISABLED 0, VIAUSB 1, VIABLUETOOTH 2
 * and VIANONIP 3.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_PCFWFLGPLUS_Lov
    {
        /// <summary>
        /// The key text is STR_DISABLED, not DISABLED as in other lists, so a key match must use
        /// that full spelling.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> STR_DISABLED = new KeyValuePair<string, Int32?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, Int32?> VIAUSB = new KeyValuePair<string, Int32?>("VIAUSB", 1);
        public static readonly KeyValuePair<string, Int32?> VIABLUETOOTH = new KeyValuePair<string, Int32?>("VIABLUETOOTH", 2);
        public static readonly KeyValuePair<string, Int32?> VIANONIP = new KeyValuePair<string, Int32?>("VIANONIP", 3);
    }
}
