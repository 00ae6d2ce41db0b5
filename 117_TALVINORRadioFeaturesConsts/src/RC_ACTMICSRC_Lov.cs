/*
 * Four fixed entries, each pairing a string key equal to its field name with a nullable integer
 * code.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_ACTMICSRC_Lov
    {
        public static readonly KeyValuePair<string, int?> ACCSSRYMIC = new KeyValuePair<string, int?>("ACCSSRYMIC", 0);
        public static readonly KeyValuePair<string, int?> INTRNLMIC = new KeyValuePair<string, int?>("INTRNLMIC", 2);
        /// <summary>
        /// Same code 0 as ACCSSRYMIC, so a lookup from code 0 alone matches either entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REARACCSSRYMIC = new KeyValuePair<string, int?>("REARACCSSRYMIC", 0);
        public static readonly KeyValuePair<string, int?> FRONTACCSSRYMIC = new KeyValuePair<string, int?>("FRONTACCSSRYMIC", 1);
    }
}
