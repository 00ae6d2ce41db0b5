/*
 * Defines seven named keypad codes as string/nullable-int pairs numbered 0 to 6 in declaration
 * order, from ENGLISHLATINKEYPAD to HEBREWKEYPAD, and each key repeats its field name.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_IMEKPTYPE_Lov
    {
        /// <summary>
        /// This list has no NONE entry, so value 0 selects this keypad rather than meaning no
        /// keypad; a lookup for 0 lands here.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ENGLISHLATINKEYPAD = new KeyValuePair<string, Int32?>("ENGLISHLATINKEYPAD", 0);
        public static readonly KeyValuePair<string, Int32?> CYRILLICKEYPAD = new KeyValuePair<string, Int32?>("CYRILLICKEYPAD", 1);
        public static readonly KeyValuePair<string, Int32?> ARABICKEYPAD = new KeyValuePair<string, Int32?>("ARABICKEYPAD", 2);
        public static readonly KeyValuePair<string, Int32?> SIMPLIFIEDCHINESESTROKEKEYPAD = new KeyValuePair<string, Int32?>("SIMPLIFIEDCHINESESTROKEKEYPAD", 3);
        public static readonly KeyValuePair<string, Int32?> TRADITIONALCHINESEZHUYINKEYPAD = new KeyValuePair<string, Int32?>("TRADITIONALCHINESEZHUYINKEYPAD", 4);
        public static readonly KeyValuePair<string, Int32?> KOREANKEYPAD = new KeyValuePair<string, Int32?>("KOREANKEYPAD", 5);
        public static readonly KeyValuePair<string, Int32?> HEBREWKEYPAD = new KeyValuePair<string, Int32?>("HEBREWKEYPAD", 6);
    }
}
