namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing Lov used for configuring Man down behaviour - Sensor sensitivty in case of lone working.
    /// </summary>
    [Serializable]
    static public class MDP_MANDOWNSENSORSENSITIVITY_Lov
    {
        /// <summary>
        /// key value pair for configuring CPS_MDP_MANDOWNSENSORSENSITIVITY
        /// </summary>
        public readonly static KeyValuePair<string, int?> MINIMUM = new KeyValuePair<string, int?>("MINIMUM", 0);

        /// <summary>
        /// key value pair for configuring CPS_MDP_MANDOWNSENSORSENSITIVITY
        /// </summary>
        public readonly static KeyValuePair<string, int?> MEDIUM = new KeyValuePair<string, int?>("MEDIUM", 1);

        /// <summary>
        /// key value pair for configuring CPS_MDP_MANDOWNSENSORSENSITIVITY
        /// </summary>
        public readonly static KeyValuePair<string, int?> MAXIMUM = new KeyValuePair<string, int?>("MAXIMUM", 2);
    }
}
