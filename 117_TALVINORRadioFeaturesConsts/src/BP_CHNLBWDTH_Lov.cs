/*
 * Three read-only options, each pairing a key that repeats its field name with an integer code.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    [Serializable]
    public static class BP_CHNLBWDTH_Lov
    {
        #region constants
        /// <summary>
        /// The values rise 50, 80, 100 in declaration order and are not the digits written in the
        /// keys, so reading the key text does not give the value.
        /// </summary>
        public static readonly KeyValuePair<String, int?> STR_12PT5KHZ = new KeyValuePair<string, int?
#line default
            >("STR_12PT5KHZ", 50);
        public static readonly KeyValuePair<String, int?> STR_20KHZ = new KeyValuePair<string, int?
#line default
            >("STR_20KHZ", 80);
        public static readonly KeyValuePair<String, int?> STR_25KHZ = new KeyValuePair<string, int?
#line default
            >("STR_25KHZ", 100);
        #endregion
    }
#line default
}
