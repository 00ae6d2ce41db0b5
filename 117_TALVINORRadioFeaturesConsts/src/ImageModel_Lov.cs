/*
 * Seven read-only options valued 0 to 6 in declaration order, with NONE at 0.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    [Serializable]
    public static class ImageModel_Lov
    {
        #region constants
        public static readonly KeyValuePair<String, int?> NONE = new KeyValuePair<string, int?
#line default
            >("NONE", 0);
        public static readonly KeyValuePair<String, int?> BELIZE = new KeyValuePair<string, int?
#line default
            >("BELIZE", 1);
        public static readonly KeyValuePair<String, int?> BELIZELK = new KeyValuePair<string, int?
#line default
            >("BELIZELK", 2);
        public static readonly KeyValuePair<String, int?> BALI = new KeyValuePair<string, int?
#line default
            >("BALI", 3);
        public static readonly KeyValuePair<String, int?> MALTA = new KeyValuePair<string, int?
#line default
            >("MALTA", 4);
        /// <summary>
        /// RAJANGFK is 5 here but 65 in ModelType_Lov, and MALTA is 4 here but 18 there, so a
        /// shared key string does not mean a shared value across these classes.
        /// </summary>
        public static readonly KeyValuePair<String, int?> RAJANGFK = new KeyValuePair<string, int?
#line default
            >("RAJANGFK", 5);
        /// <summary>
        /// This field is written on one line and uses lowercase string, which is the same type as
        /// String, so it has the same type as the fields above it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZAMBEZI = new KeyValuePair<string, int?>("ZAMBEZI", 6);
        #endregion
    }
#line default
}
