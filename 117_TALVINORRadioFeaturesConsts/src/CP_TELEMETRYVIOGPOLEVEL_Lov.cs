using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_TELEMETRYVIOGPOLEVEL_Lov

    /// <summary>
    /// Datatype for parameter CP_TELEMETRYVIOGPOLEVEL
    /// </summary>
    [Serializable()]
    public static class CP_TELEMETRYVIOGPOLEVEL_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_TELEMETRYVIOGPOLEVEL_Lov with name: 'DEFAULT' and display value: 'DEFAULT'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DEFAULT = new KeyValuePair<string, Int32?>("DEFAULT", 0);
        /// <summary>
        /// LOV value for parameter CP_TELEMETRYVIOGPOLEVEL_Lov with name: 'LOW' and display value: 'LOW'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> LOW = new KeyValuePair<string, Int32?>("LOW", 1);
        /// <summary>
        /// LOV value for parameter CP_TELEMETRYVIOGPOLEVEL_Lov with name: 'HIGH' and display value: 'HIGH'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> HIGH = new KeyValuePair<string, Int32?>("HIGH", 2);
    }
    #endregion
}
