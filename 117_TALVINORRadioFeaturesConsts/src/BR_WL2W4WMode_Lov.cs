/*
 * Pairs the two-wire and four-wire mode names with codes 0 and 1; each key string matches its
 * field name, STR_ prefix included.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// 2W 4W mode loV
    /// </summary>
    [Serializable()]
    public static class BR_WL2W4WMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_2WIRE = new KeyValuePair<string, int?>("STR_2WIRE", 0);
        public static readonly KeyValuePair<string, int?> STR_4WIRE = new KeyValuePair<string, int?>("STR_4WIRE", 1);
    }
}
