/*
 * Lists three modulator choices, numbered 0, 1 and 2 in declaration order.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// Each key string equals its field name, so looking up "ID_CQPSK" by key gives 1.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysDigitalDigitalModulatorType_A7858_Lov
    {
        /// <summary>
        /// [Generated]
        ///C4FM
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_C4FM = new KeyValuePair<string, int?>("ID_C4FM", 0);
        /// <summary>
        /// [Generated]
        ///CQPSK
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_CQPSK = new KeyValuePair<string, int?>("ID_CQPSK", 1);
        /// <summary>
        /// [Generated]
        ///WIDE
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_WIDE = new KeyValuePair<string, int?>("ID_WIDE", 2);

    }
}
