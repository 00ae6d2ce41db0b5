namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing ows to be used for key value pair for enhanced privacy keys.
    /// </summary>
    [Serializable]
    static public class GlobalEnhancedPrivacyKeys_Lov
    {
        /// <summary>
        /// key value pair specified for configuring CPS_GLOBALENHANCEDPRIVACYKEYS
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

}
