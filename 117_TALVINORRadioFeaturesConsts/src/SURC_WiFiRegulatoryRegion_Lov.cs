/*
 * Lists the Wi-Fi regulatory regions as name and code pairs whose codes are fixed values rather
 * than positions, running 16, 32, 48, 65 and 80, so store and compare the code, never the index.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Wi-Fi Regulatory Region
    /// </summary>
    [Serializable()]
    public static class SURC_WIFIREGULATORYREGION_Lov
    {
        public static readonly KeyValuePair<string, int?> USA = new KeyValuePair<string, int?>("USA", 16);
        public static readonly KeyValuePair<string, int?> CANADA = new KeyValuePair<string, int?>("CANADA", 32);
        public static readonly KeyValuePair<string, int?> EUROPE = new KeyValuePair<string, int?>("EUROPE", 48);
        public static readonly KeyValuePair<string, int?> JAPAN = new KeyValuePair<string, int?>("JAPAN", 65);
        public static readonly KeyValuePair<string, int?> CHINA = new KeyValuePair<string, int?>("CHINA", 80);
    }
}
