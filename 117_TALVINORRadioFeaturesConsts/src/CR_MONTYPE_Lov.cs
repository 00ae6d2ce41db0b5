/*
 * Names two choices, OPENSQUELCH and SILENT, by key alone. Each pairs its string key with a null
 * int, so callers can match only on Key.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CR_MONTYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> OPENSQUELCH = new System.Collections.Generic.KeyValuePair<string, int?>("OPENSQUELCH", null);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SILENT = new System.Collections.Generic.KeyValuePair<string, int?>("SILENT", null);
    }
}
