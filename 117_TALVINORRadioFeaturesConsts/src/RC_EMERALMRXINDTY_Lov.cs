/*
 * Four fixed entries pair string keys equal to their field names with nullable integer codes 0
 * through 3, one code per entry, in declaration order. The same four keys and codes appear in
 * RC_OORIND_Lov.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_EMERALMRXINDTY_Lov
    {
        public static readonly KeyValuePair<string, int?> NOINDICATIONDISABLE = new KeyValuePair<string, int?>("NOINDICATIONDISABLE", 0);
        public static readonly KeyValuePair<string, int?> ALERTONLY = new KeyValuePair<string, int?>("ALERTONLY", 1);
        public static readonly KeyValuePair<string, int?> DISPLAYONLY = new KeyValuePair<string, int?>("DISPLAYONLY", 2);
        public static readonly KeyValuePair<string, int?> ALERTDISPLAY = new KeyValuePair<string, int?>("ALERTDISPLAY", 3);
    }
}
