using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_CBCHANNEL_Lov

    /// <summary>
    /// Datatype for parameter CP_CBCHANNEL
    /// </summary>
    [Serializable()]
    public static class CP_CBCHANNEL_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_CBCHANNEL_Lov with name: 'NONCBCHANNEL' and display value: 'NONCBCHANNEL'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NONCBCHANNEL = new KeyValuePair<string, Int32?>("NONCBCHANNEL", 0);
        /// <summary>
        /// LOV value for parameter CP_CBCHANNEL_Lov with name: 'CBCHANNEL' and display value: 'CBCHANNEL'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CBCHANNEL = new KeyValuePair<string, Int32?>("CBCHANNEL", 1);
    }
    #endregion
}
