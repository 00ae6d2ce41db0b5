using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_DIGITALORANALOGBSI_Lov

    /// <summary>
    /// Datatype for parameter CP_DIGITALORANALOGBSI
    /// </summary>
    [Serializable()]
    public static class CP_DIGITALORANALOGBSI_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_DIGITALORANALOGBSI_Lov with name: 'ANALOGBSI' and display value: 'ANALOGBSI'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ANALOGBSI = new KeyValuePair<string, Int32?>("ANALOGBSI", 0);
        /// <summary>
        /// LOV value for parameter CP_DIGITALORANALOGBSI_Lov with name: 'DIGITALBSI' and display value: 'DIGITALBSI'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DIGITALBSI = new KeyValuePair<string, Int32?>("DIGITALBSI", 1);
    }
    #endregion
}
