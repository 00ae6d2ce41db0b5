/*
 * Names the two user-selectable modes as read-only pairs, with LMRMODE at code 0 and BROADBANDMODE
 * at code 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// ModeList
    /// </summary>
    [Serializable()]
    public static class RD_LASTUSERSELECTEDMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> LMRMODE = new KeyValuePair<string, int?>("LMRMODE", 0);
        public static readonly KeyValuePair<string, int?> BROADBANDMODE = new KeyValuePair<string, int?>("BROADBANDMODE", 1);
    }
}
