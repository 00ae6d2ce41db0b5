/*
 * Defines three severity keys with codes MINOR 0, MAJOR 1 and INFORMATIONAL 2. These are identical
 * to the modem and PA alarm type lists.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class Power_AlarmType_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MINOR = new System.Collections.Generic.KeyValuePair<string, int?>("MINOR", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MAJOR = new System.Collections.Generic.KeyValuePair<string, int?>("MAJOR", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> INFORMATIONAL = new System.Collections.Generic.KeyValuePair<string, int?>("INFORMATIONAL", 2);
    }
}
