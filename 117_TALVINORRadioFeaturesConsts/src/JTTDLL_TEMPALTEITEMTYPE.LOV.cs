/*
 * Lists three item types keyed by field name, TEXT as 0, OPTION_LIST as 1 and NUMERIC as 2.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class JTTDLL_TEMPALTEITEMTYPE_Lov
    {
        public readonly static KeyValuePair<string, int?> TEXT = new KeyValuePair<string, int?>("TEXT", 0);
        
        /// <summary>
        /// The key keeps the underscore of the field name, "OPTION_LIST".
        /// </summary>
        public readonly static KeyValuePair<string, int?> OPTION_LIST = new KeyValuePair<string, int?>("OPTION_LIST", 1);
        public readonly static KeyValuePair<string, int?> NUMERIC = new KeyValuePair<string, int?>("NUMERIC", 2);
    }
}
