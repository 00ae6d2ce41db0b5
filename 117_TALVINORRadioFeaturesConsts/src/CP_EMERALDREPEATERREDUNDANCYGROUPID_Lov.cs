using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov

    /// <summary>
    /// Datatype for parameter CP_EMERALDREPEATERREDUNDANCYGROUPID
    /// </summary>
    [Serializable()]
    public static class CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov with name: 'STR_0' and display value: 'STR_0'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> STR_0 = new KeyValuePair<string, Int32?>("STR_0", 0);
        /// <summary>
        /// LOV value for parameter CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov with name: 'STR_1' and display value: 'STR_1'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> STR_1 = new KeyValuePair<string, Int32?>("STR_1", 1);
    }
    #endregion
}
