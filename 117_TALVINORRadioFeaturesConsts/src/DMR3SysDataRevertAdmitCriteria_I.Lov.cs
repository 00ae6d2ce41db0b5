/*
 * Data revert admit criteria whose field names differ from their Keys: TINY holds CHANNELFREE at 0
 * and SMALL holds COLORCODEFREE at 1.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_DATAREVERTADMITCRITERIA_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TINY = new System.Collections.Generic.KeyValuePair<string, int?>("CHANNELFREE", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SMALL = new System.Collections.Generic.KeyValuePair<string, int?>("COLORCODEFREE", 1);
    }
}
