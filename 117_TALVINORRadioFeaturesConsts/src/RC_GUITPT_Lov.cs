/*
 * Four fixed entries pair string keys equal to their field names with nullable integer codes. NONE
 * is 0, DIGITALCHOICE 1, ANALOGCHOICE 2 and ANALOGANDDIGITAL 3, one code per entry with no gaps.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_GUITPT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> DIGITALCHOICE = new KeyValuePair<string, int?>("DIGITALCHOICE", 1);
        public static readonly KeyValuePair<string, int?> ANALOGCHOICE = new KeyValuePair<string, int?>("ANALOGCHOICE", 2);
        public static readonly KeyValuePair<string, int?> ANALOGANDDIGITAL = new KeyValuePair<string, int?>("ANALOGANDDIGITAL", 3);
    }
}
