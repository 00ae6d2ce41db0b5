using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_DEFAULTCALLPRIORITYLEVEL_Lov

    /// <summary>
    /// Datatype for parameter CP_DEFAULTCALLPRIORITYLEVEL
    /// </summary>
    [Serializable()]
    public static class CP_DEFAULTCALLPRIORITYLEVEL_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_DEFAULTCALLPRIORITYLEVEL_Lov with name: 'NORMAL' and display value: 'NORMAL'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NORMAL = new KeyValuePair<string, Int32?>("NORMAL", 0);
        /// <summary>
        /// LOV value for parameter CP_DEFAULTCALLPRIORITYLEVEL_Lov with name: 'HIGH' and display value: 'HIGH'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> HIGH = new KeyValuePair<string, Int32?>("HIGH", 3);
    }
    #endregion
}
