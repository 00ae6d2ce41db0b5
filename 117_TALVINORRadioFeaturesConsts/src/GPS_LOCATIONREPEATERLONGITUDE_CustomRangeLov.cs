/*
 * Defines the blank marker for longitude as 180.01, just outside the ±180 degrees a real longitude
 * can take.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class GPS_LOCATIONREPEATERLONGITUDE_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, decimal?> ID_BLANK_VALUE = new System.Collections.Generic.KeyValuePair<string, decimal?>("ID_BLANK_VALUE", (decimal)180.01);
    }
}
