/*
 * Pairs each of nine option names with an integer code from 0 to 8, using the same static readonly
 * KeyValuePair form as the timezone list. Callers read Key for the name and Value for the code.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    static public class S5SS_SIGSTD_Lov
    {
        public static readonly KeyValuePair<string, int?> ZVEI1 = new KeyValuePair<string, int?>("ZVEI1", 0);
        public static readonly KeyValuePair<string, int?> ZVEI2 = new KeyValuePair<string, int?>("ZVEI2", 1);
        public static readonly KeyValuePair<string, int?> ZVEI3 = new KeyValuePair<string, int?>("ZVEI3", 2);
        public static readonly KeyValuePair<string, int?> CCIR20MS = new KeyValuePair<string, int?>("CCIR20MS", 3);
        public static readonly KeyValuePair<string, int?> CCIR70MS = new KeyValuePair<string, int?>("CCIR70MS", 4);
        public static readonly KeyValuePair<string, int?> CCIR100MS = new KeyValuePair<string, int?>("CCIR100MS", 5);
        public static readonly KeyValuePair<string, int?> EEA = new KeyValuePair<string, int?>("EEA", 6);
        /// <summary>
        /// The two user-defined entries take the last codes, 7 and 8, after all the named options.
        /// </summary>
        public static readonly KeyValuePair<string, int?> USERDEFINED1 = new KeyValuePair<string, int?>("USERDEFINED1", 7);
        public static readonly KeyValuePair<string, int?> USERDEFINED2 = new KeyValuePair<string, int?>("USERDEFINED2", 8);
    }
}
