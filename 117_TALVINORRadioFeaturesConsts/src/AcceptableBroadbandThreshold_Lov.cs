/*
 * Holds four named broadband threshold codes as string/nullable-int pairs, POORLOW 0, POORHIGH 1,
 * MODERATELOW 2 and MODERATEHIGH 3, where each key repeats its field name and every value is set.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class AcceptableBroadbandThreshold_Lov
    {
        public static readonly KeyValuePair<string, Int32?> POORLOW = new KeyValuePair<string, Int32?>("POORLOW", 0);
        public static readonly KeyValuePair<string, Int32?> POORHIGH = new KeyValuePair<string, Int32?>("POORHIGH", 1);
        public static readonly KeyValuePair<string, Int32?> MODERATELOW = new KeyValuePair<string, Int32?>("MODERATELOW", 2);
        public static readonly KeyValuePair<string, Int32?> MODERATEHIGH = new KeyValuePair<string, Int32?>("MODERATEHIGH", 3);
    }
}
