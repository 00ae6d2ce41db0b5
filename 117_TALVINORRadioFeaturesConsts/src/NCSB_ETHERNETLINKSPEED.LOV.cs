namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lov for value list NCSB_ETHERNETLINKSPEED.
    /// </summary>
    [Serializable]
    static public class NCSB_ETHERNETLINKSPEED_Lov
    {
        /// <summary>
        /// Represents lov for autonegotition
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("AUTONEGOTIATION", 0);

        /// <summary>
        /// Represents lov for Full Duplex 10
        /// </summary>
        public readonly static KeyValuePair<string, int?> BASICPRVCY = new KeyValuePair<string, int?>("FULLDUPLEX10", 1);

        /// <summary>
        /// Represents lov for Full Duplex 100 
        /// </summary>
        public readonly static KeyValuePair<string, int?> ENHPRVCY = new KeyValuePair<string, int?>("FULLDUPLEX100", 2);
    }
}
