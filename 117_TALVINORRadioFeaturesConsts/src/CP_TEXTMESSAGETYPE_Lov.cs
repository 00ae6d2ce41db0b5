using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_TEXTMESSAGETYPE_Lov

    /// <summary>
    /// Datatype for parameter CP_TEXTMESSAGETYPE
    /// </summary>
    [Serializable()]
    public static class CP_TEXTMESSAGETYPE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_TEXTMESSAGETYPE_Lov with name: 'TMS' and display value: 'TMS'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TMS = new KeyValuePair<string, Int32?>("TMS", 0);
        /// <summary>
        /// LOV value for parameter CP_TEXTMESSAGETYPE_Lov with name: 'DMRTEXTMESSAGE' and display value: 'DMRTEXTMESSAGE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DMRTEXTMESSAGE = new KeyValuePair<string, Int32?>("DMRTEXTMESSAGE", 1);
    }
    #endregion
}
