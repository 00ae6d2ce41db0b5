namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing ows used configuring man down behaviour - activation angle in  case of lone working.
    /// </summary>
    [Serializable]
    static public class MDP_MANDOWNACTIVATIONANGLE_Lov
    {
        /// <summary>
        /// key value pair for configuring CPS_MDP_MANDOWNACTIVATIONANGLE
        /// </summary>
        public readonly static KeyValuePair<string, int?> STR_30 = new KeyValuePair<string, int?>("STR_30", 0);

        /// <summary>
        /// key value pair for configuring CPS_MDP_MANDOWNACTIVATIONANGLE
        /// </summary>
        public readonly static KeyValuePair<string, int?> STR_45 = new KeyValuePair<string, int?>("STR_45", 1);

        /// <summary>
        /// key value pair for configuring CPS_MDP_MANDOWNACTIVATIONANGLE
        /// </summary>
        public readonly static KeyValuePair<string, int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 2);
    }

}
