/*
 * Lists three channel bandwidth choices out of numeric order. Each stored value is the doc-comment
 * figure divided by 5, and each name number is half that figure.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// For example, ID_P_250KHZ describes 500 and stores 100, and ID_P_200KHZ describes 400 and
    /// stores 80.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysTypeIIChannelSetupChannelBandwidthkHz_A7654_Lov
    {
        /// <summary>
        /// [Generated]
        ///500
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_250KHZ = new KeyValuePair<string, int?>("ID_P_250KHZ", 100);
        /// <summary>
        /// [Generated]
        ///250
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_125KHZ = new KeyValuePair<string, int?>("ID_P_125KHZ", 50);
        /// <summary>
        /// [Generated]
        ///400
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_200KHZ = new KeyValuePair<string, int?>("ID_P_200KHZ", 80);

    }
}
