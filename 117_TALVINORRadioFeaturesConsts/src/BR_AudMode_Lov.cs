/*
 * Holds the two audio mode choices as read-only pairs of key string and integer code, 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Audio Mode
    /// </summary>
    [Serializable()]
    public static class BR_AUDMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> EIA = new KeyValuePair<string, int?>("EIA", 0);
        public static readonly KeyValuePair<string, int?> FLAT = new KeyValuePair<string, int?>("FLAT", 1);
    }
}
