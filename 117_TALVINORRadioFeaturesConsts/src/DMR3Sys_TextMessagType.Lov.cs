/*
 * Text message types numbered 0 to 2; the numbers match DMR3SYS_MESSAGETYPE_Lov, but these Keys
 * have no underscores, such as DMRTEXTMESSAGE.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_TEXTMESSAGETYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TMS = new System.Collections.Generic.KeyValuePair<string, int?>("TMS", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DMRTEXTMESSAGE = new System.Collections.Generic.KeyValuePair<string, int?>("DMRTEXTMESSAGE", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DMR3SHORTDATA = new System.Collections.Generic.KeyValuePair<string, int?>("DMR3SHORTDATA", 2);
    }
}
