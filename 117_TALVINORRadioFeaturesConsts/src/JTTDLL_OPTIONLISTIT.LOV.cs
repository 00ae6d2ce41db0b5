namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing Lovs to be used for configuring JTTDLL_OPTIONLISTIT
    /// </summary>
    [Serializable]
    static public class JTTDLL_OPTIONLISTIT_Lov
    {
        /// <summary>
        /// Key value pair to be used for configuring JTTDLL_OPTIONLISTIT
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
