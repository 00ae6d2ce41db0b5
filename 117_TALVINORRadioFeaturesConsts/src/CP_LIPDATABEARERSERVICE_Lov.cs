using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_LIPDATABEARERSERVICE_Lov

    /// <summary>
    /// Datatype for parameter CP_LIPDATABEARERSERVICE
    /// </summary>
    [Serializable()]
    public static class CP_LIPDATABEARERSERVICE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_LIPDATABEARERSERVICE_Lov with name: 'SHORT_DATA' and display value: 'SHORT_DATA'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SHORT_DATA = new KeyValuePair<string, Int32?>("SHORT_DATA", 0);
        /// <summary>
        /// LOV value for parameter CP_LIPDATABEARERSERVICE_Lov with name: 'IP_DATA' and display value: 'IP_DATA'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> IP_DATA = new KeyValuePair<string, Int32?>("IP_DATA", 1);
    }
    #endregion
}
