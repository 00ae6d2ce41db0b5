using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_DMR3SYSTEM_Lov

    /// <summary>
    /// Datatype for parameter CP_DMR3SYSTEM
    /// </summary>
    [Serializable()]
    public static class CP_DMR3SYSTEM_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_DMR3SYSTEM_Lov with name: 'NONE' and display value: 'NONE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
    }
    #endregion
}
