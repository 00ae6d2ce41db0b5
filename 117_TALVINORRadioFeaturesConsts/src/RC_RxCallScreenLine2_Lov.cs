/*
 * Mirrors the line one list for line two of the receive call screen, with identical keys and codes
 * 1 and 2 and no entry for 0.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Rx Call Screen: Line 2
    /// </summary>
    [Serializable()]
    public static class RC_RXCALLSCREENLINE2_Lov
    {
        public static readonly KeyValuePair<string, int?> CALL_INFORMATION = new KeyValuePair<string, int?>("CALL_INFORMATION", 1);
        public static readonly KeyValuePair<string, int?> CALLER_ALIAS = new KeyValuePair<string, int?>("CALLER_ALIAS", 2);
    }
}
