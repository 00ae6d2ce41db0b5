/*
 * Two fixed entries pair string keys equal to their field names with nullable integer codes: 4 for
 * GREENMIDDLE and 1 for REDMIDDLE.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_HIDBLML_Lov
    {
        public static readonly KeyValuePair<string, int?> GREENMIDDLE = new KeyValuePair<string, int?>("GREENMIDDLE", 4);
        public static readonly KeyValuePair<string, int?> REDMIDDLE = new KeyValuePair<string, int?>("REDMIDDLE", 1);
    }
}
