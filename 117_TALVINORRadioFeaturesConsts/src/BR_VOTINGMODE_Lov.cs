/*
 * Lists the voting mode choices as key and nullable code pairs; the codes are 0, 1, null and 4 in
 * declaration order.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Voting Mode
    /// </summary>
    [Serializable()]
    public static class BR_VOTINGMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> NORMAL_REPEATER = new KeyValuePair<string, int?>("NORMAL_REPEATER", 0);
        public static readonly KeyValuePair<string, int?> ANALOG_SATELLITE_RECEIVER = new KeyValuePair<string, int?>("ANALOG_SATELLITE_RECEIVER", 1);
        /// <summary>
        /// This Value is null, so unwrapping it with .Value throws InvalidOperationException, and
        /// comparing it with any int gives false.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DIGITAL_SATELLITE_RECEIVER = new KeyValuePair<string, int?>("DIGITAL_SATELLITE_RECEIVER", null);
        public static readonly KeyValuePair<string, int?> DIGITAL_VOTER = new KeyValuePair<string, int?>("DIGITAL_VOTER", 4);
    }
}
