using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Advanced Radio Telemetry Service: Vehicular System ID Call Type Enable
    /// </summary>
    [Serializable()]
    public static class SURC_ARTSVSIDCTEN_Lov
    {
        /// <summary>
        /// A plain off/on pair where 0 is off and 1 is on.
        /// </summary>
        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> ON = new KeyValuePair<string, int?>("ON", 1);
    }
}
