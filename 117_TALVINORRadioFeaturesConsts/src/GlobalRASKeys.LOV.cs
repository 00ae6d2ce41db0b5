namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lovs to be used for configuring global RAS keys.
    /// </summary>
    [Serializable]
    static public class GlobalRASKeys_Lov
    {
        /// <summary>
        /// Key value pair specified for configuring CPS_GLOBALRASKEYS
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

}
