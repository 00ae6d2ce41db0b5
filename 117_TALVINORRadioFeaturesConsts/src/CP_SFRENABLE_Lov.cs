using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_SFRENABLE_Lov

    /// <summary>
    /// Datatype for parameter CP_SFRENABLE
    /// </summary>
    [Serializable()]
    public static class CP_SFRENABLE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_SFRENABLE_Lov with name: 'SFR_DISABLED' and display value: 'SFR_DISABLED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SFR_DISABLED = new KeyValuePair<string, Int32?>("SFR_DISABLED", 0);
        /// <summary>
        /// LOV value for parameter CP_SFRENABLE_Lov with name: 'SFR_ENHANCED' and display value: 'SFR_ENHANCED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SFR_ENHANCED = new KeyValuePair<string, Int32?>("SFR_ENHANCED", 1);
        /// <summary>
        /// LOV value for parameter CP_SFRENABLE_Lov with name: 'SFR_COMPATIBLE' and display value: 'SFR_COMPATIBLE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SFR_COMPATIBLE = new KeyValuePair<string, Int32?>("SFR_COMPATIBLE", 2);
    }
    #endregion
}
