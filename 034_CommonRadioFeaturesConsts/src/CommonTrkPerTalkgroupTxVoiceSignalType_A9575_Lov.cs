/*
 * Lists the transmit voice signal choices as pairs of string key and nullable int. Each key
 * matches its field name, and the values run 0 and 1 in declaration order.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public static class CommonTrkPerTalkgroupTxVoiceSignalType_A9575_Lov
    {
        /// <summary>
        /// [Generated]
        ///Analog
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_ANALOG = new KeyValuePair<string, int?>("ID_ANALOG", 0);
        /// <summary>
        /// [Generated]
        ///Digital
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_DIGITAL = new KeyValuePair<string, int?>("ID_DIGITAL", 1);

    }
}
