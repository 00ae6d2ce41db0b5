using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_DUALSLOTDATAOPERATION_Lov

    /// <summary>
    /// Datatype for parameter
    /// This parameter enables GPS on TS2 when the repeater is placed in DualBand.
    /// 
    /// This setting will have no affect on condition: 
    /// - repeater is configured as single band or 
    /// - repeater is configured as dual band with only one repeater module installed.
    /// </summary>
    [Serializable()]
    public static class CP_DUALSLOTDATAOPERATION_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_DUALSLOTDATAOPERATION_Lov with name: 'NONE' and display value: 'NONE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        /// <summary>
        /// LOV value for parameter CP_DUALSLOTDATAOPERATION_Lov with name: 'GPS' and display value: 'GPS'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> GPS = new KeyValuePair<string, Int32?>("GPS", 1);
    }
    #endregion
}
