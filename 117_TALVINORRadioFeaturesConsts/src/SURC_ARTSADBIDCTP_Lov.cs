using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Advanced Radio Telemetry Service: ADB ID Call Type Preference List
    /// </summary>
    [Serializable()]
    public static class SURC_ARTSADBIDCTP_Lov
    {
        /// <summary>
        /// Codes rise from 0 for disabled through once to always, so a zero code means the
        /// preference is off.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ONCE = new KeyValuePair<string, int?>("ONCE", 1);
        public static readonly KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 2);
    }
}
