using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_TXCOMPUDPIPHEADEN_Lov

    /// <summary>
    /// Datatype for parameter CP_TXCOMPUDPIPHEADEN
    /// </summary>
    [Serializable()]
    public static class CP_TXCOMPUDPIPHEADEN_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_TXCOMPUDPIPHEADEN_Lov with name: 'NONE' and display value: 'NONE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        /// <summary>
        /// LOV value for parameter CP_TXCOMPUDPIPHEADEN_Lov with name: 'MSI_UDP_HEADER' and display value: 'MSI_UDP_HEADER'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> MSI_UDP_HEADER = new KeyValuePair<string, Int32?>("MSI_UDP_HEADER", 1);
        /// <summary>
        /// LOV value for parameter CP_TXCOMPUDPIPHEADEN_Lov with name: 'DMR_UDP_HEADER' and display value: 'DMR_UDP_HEADER'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DMR_UDP_HEADER = new KeyValuePair<string, Int32?>("DMR_UDP_HEADER", 2);
    }
    #endregion
}
