/*
 * Defines the fixed list of values for a long press of the second button, using the same pattern
 * of static readonly key and nullable code pairs. It holds 26 distinct codes. Most keys match the
 * side-button lists, with the same codes. It leaves out HRNLGTTGL, BACKLIGHT, both PA toggles and
 * both emergency entries, and adds TGLBCKLGHTONOFF (128), KYPDLOCK (134), TXINHIBIT (201) and
 * BATTERYIND (192).
 */
using System;
using System.Collections.Generic;

#region LOV Second Buttn Long PRESS
namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class TBP_F2BTNLONG_Lov
    {
        /// <summary>
        /// TGLBCKLGHTONOFF (128) is the lowest code in any of the four lists. It is a different key
        /// and code from BACKLIGHT (166) in the side-button lists, so matching by either Key or
        /// Value treats them as separate entries.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>
        /// KYPDLOCK (134) fills the gap between NUISANCEDEL (133) and UNASSIGNED (135) that the
        /// side-button lists leave empty.
        /// </summary>
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        /// <summary>
        /// TXINHIBIT (201) appears only in this list, among the four lists shown.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// The last two entries, ZONETOGGLE (155) and BATTERYIND (192), come after CALLALRT (212).
        /// This list is therefore not sorted by code, and any consumer needing ascending order must
        /// sort it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }
}
#endregion
