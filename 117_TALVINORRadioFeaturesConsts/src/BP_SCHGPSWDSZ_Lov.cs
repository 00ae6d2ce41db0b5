/*
 * Eight read-only options, each pairing a key with the integer written at the end of that key,
 * from ID1 = 1 up to ID10 = 10.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    [Serializable]
    public static class BP_SCHGPSWDSZ_Lov
    {
        #region constants
        /// <summary>
        /// The values are not consecutive: after 1 and 2 the next is 5, so no field here holds 3 or
        /// 4, and the count of fields (eight) differs from the highest value (ten).
        /// </summary>
        public static readonly KeyValuePair<String, int?> ID1 = new KeyValuePair<string, int?
#line default
            >("ID1", 1);
        public static readonly KeyValuePair<String, int?> ID2 = new KeyValuePair<string, int?
#line default
            >("ID2", 2);
        public static readonly KeyValuePair<String, int?> ID5 = new KeyValuePair<string, int?
#line default
            >("ID5", 5);
        public static readonly KeyValuePair<String, int?> ID6 = new KeyValuePair<string, int?
#line default
            >("ID6", 6);
        public static readonly KeyValuePair<String, int?> ID7 = new KeyValuePair<string, int?
#line default
            >("ID7", 7);
        public static readonly KeyValuePair<String, int?> ID8 = new KeyValuePair<string, int?
#line default
            >("ID8", 8);
        public static readonly KeyValuePair<String, int?> ID9 = new KeyValuePair<string, int?
#line default
            >("ID9", 9);
        /// <summary>
        /// ID10 holds the largest value, and its key is the only one here with a two-digit number.
        /// </summary>
        public static readonly KeyValuePair<String, int?> ID10 = new KeyValuePair<string, int?
#line default
            >("ID10", 10);
        #endregion
    }
#line default
}
