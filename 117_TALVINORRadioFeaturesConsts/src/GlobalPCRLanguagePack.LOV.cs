namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing ows to be used for displaying text in specific language
    /// </summary>
    [Serializable]
    static public class GlobalPCRLanguagePack_Lov
    {
        /// <summary>
        /// key value pair to be specified for configuring CPS_GLOBALPCRLANGUAGEPACK
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);

    }
}
