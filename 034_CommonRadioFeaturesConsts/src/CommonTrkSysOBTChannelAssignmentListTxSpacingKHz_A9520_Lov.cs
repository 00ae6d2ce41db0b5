/*
 * Lists sixteen transmit spacing choices in ascending order. Each key equals its field name, and
 * each value is the doc-comment kHz figure times 100. For example, 25 kHz is stored as 2500 and
 * 87.5 kHz as 8750, so fractional spacings stay whole numbers.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// The name number is half the stored value: ID_4375 stores 8750 for 87.5 kHz, and ID_5000
    /// stores 10000 for 100 kHz. These entries match the receive spacing list field for field, yet
    /// the two classes are separate copies that must be edited one at a time. Match by key or
    /// value, not by the number in the name.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysOBTChannelAssignmentListTxSpacingKHz_A9520_Lov
    {
        /// <summary>
        /// [Generated]
        ///10
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_500 = new KeyValuePair<string, int?>("ID_500", 1000);
        /// <summary>
        /// [Generated]
        ///12.5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_625 = new KeyValuePair<string, int?>("ID_625", 1250);
        /// <summary>
        /// [Generated]
        ///20
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_1000 = new KeyValuePair<string, int?>("ID_1000", 2000);
        /// <summary>
        /// [Generated]
        ///25
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_1250 = new KeyValuePair<string, int?>("ID_1250", 2500);
        /// <summary>
        /// [Generated]
        ///30
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_1500 = new KeyValuePair<string, int?>("ID_1500", 3000);
        /// <summary>
        /// [Generated]
        ///37.5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_1875 = new KeyValuePair<string, int?>("ID_1875", 3750);
        /// <summary>
        /// [Generated]
        ///40
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_2000 = new KeyValuePair<string, int?>("ID_2000", 4000);
        /// <summary>
        /// [Generated]
        ///50
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_2500 = new KeyValuePair<string, int?>("ID_2500", 5000);
        /// <summary>
        /// [Generated]
        ///60
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_3000 = new KeyValuePair<string, int?>("ID_3000", 6000);
        /// <summary>
        /// [Generated]
        ///62.5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_3125 = new KeyValuePair<string, int?>("ID_3125", 6250);
        /// <summary>
        /// [Generated]
        ///70
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_3500 = new KeyValuePair<string, int?>("ID_3500", 7000);
        /// <summary>
        /// [Generated]
        ///75
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_3750 = new KeyValuePair<string, int?>("ID_3750", 7500);
        /// <summary>
        /// [Generated]
        ///80
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_4000 = new KeyValuePair<string, int?>("ID_4000", 8000);
        /// <summary>
        /// [Generated]
        ///87.5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_4375 = new KeyValuePair<string, int?>("ID_4375", 8750);
        /// <summary>
        /// [Generated]
        ///90
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_4500 = new KeyValuePair<string, int?>("ID_4500", 9000);
        /// <summary>
        /// [Generated]
        ///100
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_5000 = new KeyValuePair<string, int?>("ID_5000", 10000);

    }
}
