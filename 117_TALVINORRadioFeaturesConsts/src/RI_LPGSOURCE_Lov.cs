/*
 * Maps six source keys to codes. FACTORY through TUNER take the consecutive values 0 to 4.
 * RAI_LPS_Lov holds exactly the same six pairs, so the two lists should stay in step.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RI_LPGSOURCE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> FACTORY = new System.Collections.Generic.KeyValuePair<string, int?>("FACTORY", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DEPOTTOOL = new System.Collections.Generic.KeyValuePair<string, int?>("DEPOTTOOL", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CPS = new System.Collections.Generic.KeyValuePair<string, int?>("CPS", 2);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> FIELDTOOL = new System.Collections.Generic.KeyValuePair<string, int?>("FIELDTOOL", 3);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TUNER = new System.Collections.Generic.KeyValuePair<string, int?>("TUNER", 4);
        /// <summary>
        /// LABTOOL jumps to 8, so codes 5 to 7 have no key here, and looking one up by value finds
        /// nothing.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> LABTOOL = new System.Collections.Generic.KeyValuePair<string, int?>("LABTOOL", 8);
    }
}
