/*
 * Three list-of-values holders for call and revert settings, each exposing fixed name/number pairs
 * as static readonly KeyValuePair<string, int?> fields. Callers read Key for the text entry and
 * Value for the stored number. Nothing is computed beyond static initialisation.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class AU_MDCSYS_Lov
    {
        /// <summary>
        /// Key and field name are both NONE, paired with 0.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NONE = new System.Collections.Generic.KeyValuePair<string, int?>("NONE", 0);
    }

    [Serializable]
    public static class AU_RVRTPERS_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SELECTED = new System.Collections.Generic.KeyValuePair<string, int?>("SELECTED", 0);
    }

    [Serializable]
    public static class AU_CALLTYPE_Lov
    {
        /// <summary>
        /// Call types start at 1, so no entry in this list carries 0; entries follow 1, 2, 3 in
        /// declaration order.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MDCGPCALL = new System.Collections.Generic.KeyValuePair<string, int?>("MDCGPCALL", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MDCPRIVCALL = new System.Collections.Generic.KeyValuePair<string, int?>("MDCPRIVCALL", 2);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ANLGALLSYSCALL = new System.Collections.Generic.KeyValuePair<string, int?>("ANLGALLSYSCALL", 3);
    }
}
