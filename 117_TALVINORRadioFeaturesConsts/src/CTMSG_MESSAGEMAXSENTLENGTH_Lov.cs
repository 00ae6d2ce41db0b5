/*
 * Maps the two message length choices to character counts: SHORT stores 140 and LONG stores 280,
 * exactly twice as many.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CTMSG_MESSAGEMAXSENTLENGTH_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SHORT = new System.Collections.Generic.KeyValuePair<string, int?>("SHORT", 140);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> LONG = new System.Collections.Generic.KeyValuePair<string, int?>("LONG", 280);
    }
}
