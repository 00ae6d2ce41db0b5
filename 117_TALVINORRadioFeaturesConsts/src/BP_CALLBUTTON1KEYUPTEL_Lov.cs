/*
 * Two read-only named options, each pairing a key string with a nullable integer value.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    [Serializable]
    public static class BP_CALLBUTTON1KEYUPTEL_Lov
    {
        #region constants
        public static readonly KeyValuePair<String, int?> ADDRESSSEND = new KeyValuePair<string, int?
#line default
            >("ADDRESSSEND", 0);
        /// <summary>
        /// UInt16.MaxValue is 65535, and the Int32 cast keeps that number, well apart from
        /// ADDRESSSEND's 0.
        /// </summary>
        public static readonly KeyValuePair<String, int?> NONE = new KeyValuePair<string, int?
#line default
            >("NONE", (Int32)UInt16.MaxValue);
        #endregion
    }
#line default
}
