namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing Lovs to be used for DESS_EMERGENCYPREAMBLE associated
    /// multi SW options
    /// </summary>
    [Serializable]
    static public class DESS_EMERGENCYPREAMBLE_Lov
    {
        /// <summary>
        /// key value pair to be used for configuring CPS_DESS_EMERGENCYPREAMBLE
        /// </summary>
        public readonly static KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
        /// <summary>
        /// key value pair to be used for configuring CPS_DESS_EMERGENCYPREAMBLE
        /// </summary>
        public readonly static KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 1);
    }
}
