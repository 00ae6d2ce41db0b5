namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing Lov used for configuring Man down behaviour in case of lone working.
    /// </summary>
    [Serializable]
    static public class MDP_MANDOWNTYPE_Lov
    {
        /// <summary>
        /// Key value pair used for configuring CPS_MDP_MANDOWNTYPE.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ANGLE = new KeyValuePair<string, int?>("ANGLE", 0);

        /// <summary>
        /// Key value pair used for configuring CPS_MDP_MANDOWNTYPE.
        /// </summary>
        public readonly static KeyValuePair<string, int?> MOVEMENT = new KeyValuePair<string, int?>("MOVEMENT", 1);

        /// <summary>
        /// Key value pair used for configuring CPS_MDP_MANDOWNTYPE.
        /// </summary>
        public readonly static KeyValuePair<string, int?> NOMOVEMENT = new KeyValuePair<string, int?>("NOMOVEMENT", 2);

        /// <summary>
        /// Key value pair used for Man Down behaviour
        /// </summary>
        public readonly static KeyValuePair<string, int?> ANGLEORNOMOVEMENT = new KeyValuePair<string, int?>("ANGLEORNOMOVEMENT", 3);
    }
}
