/*
 * Defines the repeater control choices as read-only name and code pairs; codes run 0 through 5 in
 * declaration order, and NORESET stands apart from that run.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Repeater Control
    /// </summary>
    [Serializable()]
    public static class BR_RPTRSTRSN_Lov
    {
        public static readonly KeyValuePair<string, int?> MAJORALARM = new KeyValuePair<string, int?>("MAJORALARM", 0);
        public static readonly KeyValuePair<string, int?> DISABLECONTROL = new KeyValuePair<string, int?>("DISABLECONTROL", 1);
        public static readonly KeyValuePair<string, int?> ENABLECONTROL = new KeyValuePair<string, int?>("ENABLECONTROL", 2);
        public static readonly KeyValuePair<string, int?> CHANNELSTEERINGCTRL = new KeyValuePair<string, int?>("CHANNELSTEERINGCTRL", 3);
        public static readonly KeyValuePair<string, int?> CHANGETXPOWLVLCTRL = new KeyValuePair<string, int?>("CHANGETXPOWLVLCTRL", 4);
        public static readonly KeyValuePair<string, int?> RESETCTRL = new KeyValuePair<string, int?>("RESETCTRL", 5);
        /// <summary>
        /// NORESET uses 15 rather than 6, so the codes are not contiguous, and a range check of 0
        /// to 5 would exclude it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NORESET = new KeyValuePair<string, int?>("NORESET", 15);
    }
}
