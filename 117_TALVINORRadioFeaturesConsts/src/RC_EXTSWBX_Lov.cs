/*
 * Two fixed entries pair the string keys OFF and ON, equal to their field names, with integer
 * codes 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_EXTSWBX_Lov
    {
        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> ON = new KeyValuePair<string, int?>("ON", 1);
    }
}
