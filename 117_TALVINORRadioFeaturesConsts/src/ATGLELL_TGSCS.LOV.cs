/*
 * Maps three mode names to nullable integer values 0, 1 and 2, each key matching its field name.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class ATGLELL_TGSCS_Lov
    {
        public readonly static KeyValuePair<string, int?> CLEAR = new KeyValuePair<string, int?>("CLEAR", 0);

        public readonly static KeyValuePair<string, int?> SECURE = new KeyValuePair<string, int?>("SECURE", 1);

        /// <summary>
        /// Last of the three in sequence, with value 2.
        /// </summary>
        public readonly static KeyValuePair<string, int?> SELECTABLE = new KeyValuePair<string, int?>("SELECTABLE", 2);
    }
}
