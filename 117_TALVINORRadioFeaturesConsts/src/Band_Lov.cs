/*
 * Eleven read-only options, each pairing a key string identical to its field name with an integer
 * value. The values run from 0 to 10 with no gaps or repeats, and each equals the field's
 * zero-based position in declaration order.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    [Serializable]
    public static class Band_Lov
    {
        #region constants
        /// <summary>
        /// BAND_300 takes 0, so a zero here names a real option rather than an absent one. Although
        /// the value type is the nullable int?, every field here sets a non-null number.
        /// </summary>
        public static readonly KeyValuePair<String, int?> BAND_300 = new KeyValuePair<string, int?
#line default
            >("BAND_300", 0);
        public static readonly KeyValuePair<String, int?> BAND_350 = new KeyValuePair<string, int?
#line default
            >("BAND_350", 1);
        public static readonly KeyValuePair<String, int?> BAND_800 = new KeyValuePair<string, int?
#line default
            >("BAND_800", 2);
        public static readonly KeyValuePair<String, int?> BAND_900 = new KeyValuePair<string, int?
#line default
            >("BAND_900", 3);
        public static readonly KeyValuePair<String, int?> BAND_8_900 = new KeyValuePair<string, int?
#line default
            >("BAND_8_900", 4);
        public static readonly KeyValuePair<String, int?> BAND_VHF = new KeyValuePair<string, int?
#line default
            >("BAND_VHF", 5);
        public static readonly KeyValuePair<String, int?> BAND_UHFWB = new KeyValuePair<string, int?
#line default
            >("BAND_UHFWB", 6);
        public static readonly KeyValuePair<String, int?> BAND_UHF = new KeyValuePair<string, int?
#line default
            >("BAND_UHF", 7);
        public static readonly KeyValuePair<String, int?> BAND_UHFB2 = new KeyValuePair<string, int?
#line default
            >("BAND_UHFB2", 8);
        public static readonly KeyValuePair<String, int?> BAND_UHF480 = new KeyValuePair<string, int?
#line default
            >("BAND_UHF480", 9);
        /// <summary>
        /// BAND_350_470 is last and highest at 10. Because each value is written out as a literal,
        /// a field inserted anywhere but the end would stop values matching their positions.
        /// </summary>
        public static readonly KeyValuePair<String, int?> BAND_350_470 = new KeyValuePair<string, int?
#line default
            >("BAND_350_470", 10);
        #endregion
    }
#line default
}
