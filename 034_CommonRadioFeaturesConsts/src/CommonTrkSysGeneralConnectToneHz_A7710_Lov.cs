/*
 * Lists eight connect-tone choices as pairs of string key and nullable int. The field names, key
 * strings and doc comments each show the frequency in a different form. The stored number is not
 * the frequency: the entries are numbered 0 to 7 in declaration order, and that order is not
 * sorted by frequency.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// For example, ID_9000 carries key "STR_90PT00HZ" and value 3, so the 90.0 reading exists only
    /// in the name, key and doc comment, while 3 is what gets stored.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysGeneralConnectToneHz_A7710_Lov
    {
        /// <summary>
        /// [Generated]
        ///105.88
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_10588 = new KeyValuePair<string, int?>("STR_105PT88HZ", 0);
        /// <summary>
        /// [Generated]
        ///76.6
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_7660 = new KeyValuePair<string, int?>("STR_76PT60HZ", 1);
        /// <summary>
        /// [Generated]
        ///83.72
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_8372 = new KeyValuePair<string, int?>("STR_83PT72HZ", 2);
        /// <summary>
        /// [Generated]
        ///90.0
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_9000 = new KeyValuePair<string, int?>("STR_90PT00HZ", 3);
        /// <summary>
        /// [Generated]
        ///97.3
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_9730 = new KeyValuePair<string, int?>("STR_97PT30HZ", 4);
        /// <summary>
        /// [Generated]
        ///116.13
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_11613 = new KeyValuePair<string, int?>("STR_116PT13HZ", 5);
        /// <summary>
        /// [Generated]
        ///128.57
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_12857 = new KeyValuePair<string, int?>("STR_128PT57HZ", 6);
        /// <summary>
        /// [Generated]
        ///138.46
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_13846 = new KeyValuePair<string, int?>("STR_138PT46HZ", 7);

    }
}
