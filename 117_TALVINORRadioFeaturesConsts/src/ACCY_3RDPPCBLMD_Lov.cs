/*
 * Holds a fixed list of named values for one setting, each stored as a static readonly pair whose
 * string key repeats the field name and whose number is the stored value. The fields are set once,
 * on first use of the class, and cannot be reassigned. A caller reads one field to get the label
 * and its number together. No entry here is null even though the value type allows it.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class ACCY_3RDPPCBLMD_Lov
    {
        public static readonly KeyValuePair<string, int?> MOTOSTR = new KeyValuePair<string, int?>("MOTOSTR", 0);
        public static readonly KeyValuePair<string, int?> IP = new KeyValuePair<string, int?>("IP", 1);
        public static readonly KeyValuePair<string, int?> NONIP = new KeyValuePair<string, int?>("NONIP", 2);
        public static readonly KeyValuePair<string, int?> TELEMETRY = new KeyValuePair<string, int?>("TELEMETRY", 3);
        public static readonly KeyValuePair<string, int?> GENERIC = new KeyValuePair<string, int?>("GENERIC", 4);
        public static readonly KeyValuePair<string, int?> MBPTT = new KeyValuePair<string, int?>("MBPTT", 5);
        public static readonly KeyValuePair<string, int?> DATAACCAUDIO = new KeyValuePair<string, int?>("DATAACCAUDIO", 6);


        /// <summary>
        /// This second group reuses numbers from the group above (1 and 0). Its nonzero values 1,
        /// 2, 16 and 32 are each a distinct single bit, so any mix of them ORs to a unique sum, for
        /// example 1 | 16 = 17.
        /// </summary>
        public static readonly KeyValuePair<string, int?> FRONTIP = new KeyValuePair<string, int?>("FRONTIP", 1);
        public static readonly KeyValuePair<string, int?> FRONTNONIP = new KeyValuePair<string, int?>("FRONTNONIP", 2);
        public static readonly KeyValuePair<string, int?> REARIP = new KeyValuePair<string, int?>("REARIP", 16);
        public static readonly KeyValuePair<string, int?> REARNONIP = new KeyValuePair<string, int?>("REARNONIP", 32);
        public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
    }
}
