/*
 * Exposes the audio emphasis choices as fixed name and value pairs, where each key string repeats
 * its field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Access Audio Emphasis
    /// </summary>
    [Serializable()]
    public static class BR_ACCAUDIOEMPS_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        /// <summary>
        /// The value jumps from 0 to 3, so values are not list positions.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DEEMPHPREEMPH = new KeyValuePair<string, int?>("DEEMPHPREEMPH", 3);
    }
}
