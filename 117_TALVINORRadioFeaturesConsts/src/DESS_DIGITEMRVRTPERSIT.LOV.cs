/*
 * Holds two entries keyed by field name: NONE with value 0 and SELECTED with value 65535.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class DESS_DIGITEMRVRTPERSIT_Lov
    {
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        /// <summary>
        /// Value is 65535, not 1.
        /// </summary>
        public readonly static KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 65535);
    }
}
