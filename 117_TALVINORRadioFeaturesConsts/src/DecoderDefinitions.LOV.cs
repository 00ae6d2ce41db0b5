namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing ows to be used decoder definition.
    /// </summary>
    [Serializable]
    static public class DecoderDefinitions_Lov
    {
        /// <summary>
        /// key value after specifying for CPS_DecoderDefinitions
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
