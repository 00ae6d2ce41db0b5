/*
 * Defines only the NONE choice, keyed by the same string as its field name and valued 0.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// NormalGroupPersonalityList
    /// </summary>
    [Serializable()]
    public static class RD_LASTPRIVPERSIT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
