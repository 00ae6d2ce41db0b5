/*
 * Two categories numbered from 1, so a Value of 0 matches no entry in this list.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_PAR_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CATEGORYA = new System.Collections.Generic.KeyValuePair<string, int?>("CATEGORYA", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CATEGORYB = new System.Collections.Generic.KeyValuePair<string, int?>("CATEGORYB", 2);
    }
}
