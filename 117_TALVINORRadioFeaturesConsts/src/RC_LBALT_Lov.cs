/*
 * Two fixed entries pair string keys equal to their field names with integer codes: STANDARD is 0
 * and EARLYWARNING is 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_LBALT_Lov
    {
        public static readonly KeyValuePair<string, int?> STANDARD = new KeyValuePair<string, int?>("STANDARD", 0);
        public static readonly KeyValuePair<string, int?> EARLYWARNING = new KeyValuePair<string, int?>("EARLYWARNING", 1);
    }
}
