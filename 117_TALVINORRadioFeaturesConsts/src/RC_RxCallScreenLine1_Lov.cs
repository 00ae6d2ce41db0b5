/*
 * Lists the two choices for line one of the receive call screen, numbered from 1 rather than 0, so
 * a zero code matches no entry.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Rx Call Screen: Line 1
    /// </summary>
    [Serializable()]
    public static class RC_RXCALLSCREENLINE1_Lov
    {
        public static readonly KeyValuePair<string, int?> CALL_INFORMATION = new KeyValuePair<string, int?>("CALL_INFORMATION", 1);
        public static readonly KeyValuePair<string, int?> CALLER_ALIAS = new KeyValuePair<string, int?>("CALLER_ALIAS", 2);
    }
}
