/*
 * Lists the call preemption priority choices as read-only key and value pairs whose codes run 0,
 * 1, 2 in declaration order, so each value matches its position.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Active Call Preemption Priority
    /// </summary>
    [Serializable()]
    public static class BR_CALLPREEPTNPRY_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> REPEAT = new KeyValuePair<string, int?>("REPEAT", 1);
        public static readonly KeyValuePair<string, int?> PTT = new KeyValuePair<string, int?>("PTT", 2);
    }
}
