/*
 * Lists two channel bandwidth choices, numbered 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// The field names and keys are the same as in the plain channel bandwidth list, but the values
    /// differ: ID_P_200KHZ is 0 here and 80 there.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysTypeIIChannelSetupNPSPACChannelBandwidthkHz_A8571_Lov
    {
        /// <summary>
        /// [Generated]
        ///400
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_200KHZ = new KeyValuePair<string, int?>("ID_P_200KHZ", 0);
        /// <summary>
        /// [Generated]
        ///250
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_125KHZ = new KeyValuePair<string, int?>("ID_P_125KHZ", 1);

    }
}
