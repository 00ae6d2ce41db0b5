/*
 * Pairs NONE with 0 and SELECTED with 0xFFFF (65535), the same two values the CP_ENHCPRVCYIT_Lov
 * list uses.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_GPSRVRTPERSIT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0xFFFF);
    }
}
