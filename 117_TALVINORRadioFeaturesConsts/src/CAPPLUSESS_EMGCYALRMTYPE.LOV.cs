namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing Lovs to be used for configuring CAPPLUSESS_EMGCYALRMTYPE
    /// </summary>
    [Serializable]
    static public class CAPPLUSESS_EMGCYALRMTYPE_Lov
    {
        /// <summary>
        /// key value pair to be used for configuring CPS_CAPPLUSESS_EMGCYALRMTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
     
        /// <summary>
        /// key value pair to be used for configuring CPS_CAPPLUSESS_EMGCYALRMTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR", 1);

        /// <summary>
        /// key value pair to be used for configuring CPS_CAPPLUSESS_EMGCYALRMTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 2);

        /// <summary>
        /// key value pair to be used for configuring CPS_CAPPLUSESS_EMGCYALRMTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> SILENTWTHVCE = new KeyValuePair<string, int?>("SILENTWTHVCE", 3);
    }
}
