/*
 * Four fixed entries pair string keys equal to their field names with nullable integer codes 0 to
 * 3. They match RC_EMERALMRXINDTY_Lov key for key and code for code.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_OORIND_Lov
    {
        public static readonly KeyValuePair<string, int?> ALERTONLY = new KeyValuePair<string, int?>("ALERTONLY", 1);
        public static readonly KeyValuePair<string, int?> DISPLAYONLY = new KeyValuePair<string, int?>("DISPLAYONLY", 2);
        /// <summary>
        /// Declared third but holds code 0, so field order differs from code order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOINDICATIONDISABLE = new KeyValuePair<string, int?>("NOINDICATIONDISABLE", 0);
        public static readonly KeyValuePair<string, int?> ALERTDISPLAY = new KeyValuePair<string, int?>("ALERTDISPLAY", 3);
    }
}
