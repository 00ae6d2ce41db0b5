namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lovs to be used configuring key in AES encryption.
    /// </summary>
    [Serializable]
    static public class GlobalAESKeys_Lov
    {
        /// <summary>
        /// key value pair specified for configuring CPS_GLOBALAESKEYS
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
