using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_LOCATIONDATADELIVERYMODE_Lov

    /// <summary>
    /// Datatype for parameter CP_LOCATIONDATADELIVERYMODE
    /// </summary>
    [Serializable()]
    public static class CP_LOCATIONDATADELIVERYMODE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_LOCATIONDATADELIVERYMODE_Lov with name: 'UNCONFIRMED' and display value: 'UNCONFIRMED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> UNCONFIRMED = new KeyValuePair<string, Int32?>("UNCONFIRMED", 0);
        /// <summary>
        /// LOV value for parameter CP_LOCATIONDATADELIVERYMODE_Lov with name: 'CONFIRMED' and display value: 'CONFIRMED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CONFIRMED = new KeyValuePair<string, Int32?>("CONFIRMED", 1);
        /// <summary>
        /// LOV value for parameter CP_LOCATIONDATADELIVERYMODE_Lov with name: 'PERIODIC_LOCATION_DATA_NOT_ALLOWED' and display value: 'PERIODIC_LOCATION_DATA_NOT_ALLOWED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> PERIODIC_LOCATION_DATA_NOT_ALLOWED = new KeyValuePair<string, Int32?>("PERIODIC_LOCATION_DATA_NOT_ALLOWED", 2);
        /// <summary>
        /// LOV value for parameter CP_LOCATIONDATADELIVERYMODE_Lov with name: 'FOLLOW_CALL_DATA_SETTING' and display value: 'FOLLOW_CALL_DATA_SETTING'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> FOLLOW_CALL_DATA_SETTING = new KeyValuePair<string, Int32?>("FOLLOW_CALL_DATA_SETTING", 3);
    }
    #endregion
}
