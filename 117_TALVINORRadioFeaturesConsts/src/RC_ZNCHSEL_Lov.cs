/*
 * Two fixed entries pair string keys equal to their field names with integer codes: ZONESEL is 0
 * and CHANNELSEL is 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_ZNCHSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> ZONESEL = new KeyValuePair<string, int?>("ZONESEL", 0);
        public static readonly KeyValuePair<string, int?> CHANNELSEL = new KeyValuePair<string, int?>("CHANNELSEL", 1);
    }
}
