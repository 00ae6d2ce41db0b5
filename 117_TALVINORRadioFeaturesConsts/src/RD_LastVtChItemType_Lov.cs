/*
 * Holds NONE at code 0 and one other item type whose code is the fixed value 4080, not a list
 * position.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Item Type
    /// </summary>
    [Serializable()]
    public static class RD_LASTVTCHITEMTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> SCAN_PER_DLL_TYPE = new KeyValuePair<string, int?>("SCAN_PER_DLL_TYPE", 4080);
    }
}
