using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_RFCOMONENTROLE_Lov

    /// <summary>
    /// Datatype for parameter CP_RFCOMONENTROLE
    /// </summary>
    [Serializable()]
    public static class CP_RFCOMONENTROLE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_RFCOMONENTROLE_Lov with name: 'TRAFFICCHANNEL' and display value: 'TRAFFICCHANNEL'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TRAFFICCHANNEL = new KeyValuePair<string, Int32?>("TRAFFICCHANNEL", 0);
        /// <summary>
        /// LOV value for parameter CP_RFCOMONENTROLE_Lov with name: 'CANDIDATECONTROLCHANNE' and display value: 'CANDIDATECONTROLCHANNE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CANDIDATECONTROLCHANNE = new KeyValuePair<string, Int32?>("CANDIDATECONTROLCHANNE", 1);
        /// <summary>
        /// LOV value for parameter CP_RFCOMONENTROLE_Lov with name: 'DATAREVERT' and display value: 'DATAREVERT'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DATAREVERT = new KeyValuePair<string, Int32?>("DATAREVERT", 2);
        /// <summary>
        /// LOV value for parameter CP_RFCOMONENTROLE_Lov with name: 'SINGLESLOTDATAREVERT' and display value: 'SINGLESLOTDATAREVERT'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SINGLESLOTDATAREVERT = new KeyValuePair<string, Int32?>("SINGLESLOTDATAREVERT", 3);
        /// <summary>
        /// LOV value for parameter CP_RFCOMONENTROLE_Lov with name: 'SIMULCASTSECONDARYREPEATER' and display value: 'SIMULCASTSECONDARYREPEATER'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SIMULCASTSECONDARYREPEATER = new KeyValuePair<string, Int32?>("SIMULCASTSECONDARYREPEATER", 4);
    }
    #endregion
}
