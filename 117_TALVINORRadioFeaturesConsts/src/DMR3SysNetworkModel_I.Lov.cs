/*
 * Four network model sizes numbered 0 to 3 in declaration order, from TINY up to HUGE.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_NETWORKMODEL_Lov
    {
        public static readonly KeyValuePair<string, int?> TINY = new KeyValuePair<string, int?>("TINY", 0);
        public static readonly KeyValuePair<string, int?> SMALL = new KeyValuePair<string, int?>("SMALL", 1);
        public static readonly KeyValuePair<string, int?> LARGE = new KeyValuePair<string, int?>("LARGE", 2);
        public static readonly KeyValuePair<string, int?> HUGE = new KeyValuePair<string, int?>("HUGE", 3);
    }
}
