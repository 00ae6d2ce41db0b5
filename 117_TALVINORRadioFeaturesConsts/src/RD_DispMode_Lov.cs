/*
 * Maps the day and night display mode names to codes 0 and 1 as read-only pairs whose keys match
 * the field names.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Display Mode
    /// </summary>
    [Serializable()]
    public static class RD_DISPMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> DAYMODE = new KeyValuePair<string, int?>("DAYMODE", 0);
        public static readonly KeyValuePair<string, int?> NIGHTMODE = new KeyValuePair<string, int?>("NIGHTMODE", 1);
    }
}
