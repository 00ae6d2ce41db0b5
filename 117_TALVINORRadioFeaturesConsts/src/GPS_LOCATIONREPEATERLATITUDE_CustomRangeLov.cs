/*
 * Defines the blank marker for latitude as 90.01, just outside the ±90 degrees a real latitude can
 * take.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class GPS_LOCATIONREPEATERLATITUDE_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, decimal?> ID_BLANK_VALUE = new System.Collections.Generic.KeyValuePair<string, decimal?>("ID_BLANK_VALUE", (decimal)90.01);
    }
}
