using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_OTARCKR_GUI_Lov

    /// <summary>
    /// Datatype for parameter CP_OTARCKR_GUI
    /// </summary>
    [Serializable()]
    public static class CP_OTARCKR_GUI_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_OTARCKR_GUI_Lov with name: 'NONE' and display value: 'NONE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        /// <summary>
        /// LOV value for parameter CP_OTARCKR_GUI_Lov with name: 'RANDOM' and display value: 'RANDOM'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> RANDOM = new KeyValuePair<string, Int32?>("RANDOM", 65535);
    }
    #endregion
}
