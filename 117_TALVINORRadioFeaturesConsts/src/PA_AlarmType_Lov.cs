/*
 * Defines three severity keys with codes MINOR 0, MAJOR 1 and INFORMATIONAL 2. These match
 * Modem_AlarmType_Lov and Power_AlarmType_Lov pair for pair, so they should change together.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{   
    [Serializable]
    public static class PA_AlarmType_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MINOR = new System.Collections.Generic.KeyValuePair<string, int?>("MINOR", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MAJOR = new System.Collections.Generic.KeyValuePair<string, int?>("MAJOR", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> INFORMATIONAL = new System.Collections.Generic.KeyValuePair<string, int?>("INFORMATIONAL", 2);
    }
}
