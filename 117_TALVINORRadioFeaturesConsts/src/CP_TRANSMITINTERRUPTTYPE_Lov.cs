using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_TRANSMITINTERRUPTTYPE_Lov

    /// <summary>
    /// Datatype for parameter CP_TRANSMITINTERRUPTTYPE
    /// </summary>
    [Serializable()]
    public static class CP_TRANSMITINTERRUPTTYPE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_TRANSMITINTERRUPTTYPE_Lov with name: 'PROPRIETARY' and display value: 'PROPRIETARY'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> PROPRIETARY = new KeyValuePair<string, Int32?>("PROPRIETARY", 0);
        /// <summary>
        /// LOV value for parameter CP_TRANSMITINTERRUPTTYPE_Lov with name: 'TTA_STANDARD' and display value: 'TTA_STANDARD'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TTA_STANDARD = new KeyValuePair<string, Int32?>("TTA_STANDARD", 1);
    }
    #endregion
}
