/*
 * Defines three severity keys with consecutive codes: MINOR is 0, MAJOR is 1 and INFORMATIONAL is
 * 2. PA_AlarmType_Lov and Power_AlarmType_Lov repeat exactly these pairs, so their codes stay
 * interchangeable.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class Modem_AlarmType_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MINOR = new System.Collections.Generic.KeyValuePair<string, int?>("MINOR", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MAJOR = new System.Collections.Generic.KeyValuePair<string, int?>("MAJOR", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> INFORMATIONAL = new System.Collections.Generic.KeyValuePair<string, int?>("INFORMATIONAL", 2);
    }
}
