namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing Lovs to be used for configuring CAPPLUSESS_CAPPLUSECALLIDITEM
    /// </summary>
    [Serializable]
    static public class CAPPLUSESS_CAPPLUSECALLIDITEM_Lov
    {
        /// <summary>
        /// key value pair to be used for configuring CPS_CAPPLUSESS_CAPPLUSECALLIDITEM
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
