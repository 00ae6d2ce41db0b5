/*
 * Lists five frequency band choices, numbered 0 to 4 in declaration order. Each key string equals
 * its field name.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// For example, ID_P_900MHZ has key "ID_P_900MHZ" and value 4, while ID_VHF is 0. The doc
    /// comments give the band labels, and the stored numbers only give their order.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov
    {
        /// <summary>
        /// [Generated]
        ///VHF
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_VHF = new KeyValuePair<string, int?>("ID_VHF", 0);
        /// <summary>
        /// [Generated]
        ///UHF1
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_UHF1 = new KeyValuePair<string, int?>("ID_UHF1", 1);
        /// <summary>
        /// [Generated]
        ///UHF2
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_UHF2 = new KeyValuePair<string, int?>("ID_UHF2", 2);
        /// <summary>
        /// [Generated]
        ///700&800MHz
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_700800MHZ = new KeyValuePair<string, int?>("ID_P_700800MHZ", 3);
        /// <summary>
        /// [Generated]
        ///900MHz
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_P_900MHZ = new KeyValuePair<string, int?>("ID_P_900MHZ", 4);

    }
}
