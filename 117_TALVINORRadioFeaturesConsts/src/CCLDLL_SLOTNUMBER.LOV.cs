/*
 * Pairs each slot name with a nullable integer value for lookups by name or number.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class CCLDLL_SLOTNUMBER_Lov
    {
        /// <summary>
        /// Numbering starts at 1, not 0.
        /// </summary>
        public readonly static KeyValuePair<string, int?> SLOT1 = new KeyValuePair<string, int?>("SLOT1", 1);
        public readonly static KeyValuePair<string, int?> SLOT2 = new KeyValuePair<string, int?>("SLOT2", 2);
    }
}
