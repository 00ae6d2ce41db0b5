/*
 * Five frequency separation lists, each with the same two entries: STR12_5K at 0 and STR25K at 1.
 * Each class is separate, so a change to one list does not reach the others, and any edit meant
 * for all five has to be repeated in every class.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_FSEPARATION_4_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR12_5K = new System.Collections.Generic.KeyValuePair<string, int?>("STR12_5K", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR25K = new System.Collections.Generic.KeyValuePair<string, int?>("STR25K", 1);
    }

    [Serializable]
    public static class DMR3SYS_FSEPARATION_3_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR12_5K = new System.Collections.Generic.KeyValuePair<string, int?>("STR12_5K", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR25K = new System.Collections.Generic.KeyValuePair<string, int?>("STR25K", 1);
    }

    [Serializable]
    public static class DMR3SYS_FSEPARATION_2_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR12_5K = new System.Collections.Generic.KeyValuePair<string, int?>("STR12_5K", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR25K = new System.Collections.Generic.KeyValuePair<string, int?>("STR25K", 1);
    }

    [Serializable]
    public static class DMR3SYS_FSEPARATION_1_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR12_5K = new System.Collections.Generic.KeyValuePair<string, int?>("STR12_5K", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR25K = new System.Collections.Generic.KeyValuePair<string, int?>("STR25K", 1);
    }

    [Serializable]
    public static class DMR3SYS_FSEPARATION_Lov
    {
        /// <summary>
        /// The base list has no number suffix but holds the same two pairs as the numbered lists
        /// above.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR12_5K = new System.Collections.Generic.KeyValuePair<string, int?>("STR12_5K", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR25K = new System.Collections.Generic.KeyValuePair<string, int?>("STR25K", 1);
    }
}
