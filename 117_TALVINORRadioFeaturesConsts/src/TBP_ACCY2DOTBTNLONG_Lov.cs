using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Each entry pairs a code name with the numeric setting value for a long press on this button.
    /// The string key always equals the field name, so keep the two in step when renaming. Values
    /// are typed int? but every entry here holds a number. Entries are not in numeric order, since
    /// ZONETOGGLE 155 and BATTERYIND 192 come last, so do not assume the declaration order is
    /// sorted by value. This table has TGLBCKLGHTONOFF 128, KYPDLOCK 134, TXINHIBIT 201 and
    /// BATTERYIND 192, which the other three tables lack. It also lacks the emergency, HRNLGTTGL,
    /// BACKLIGHT and PA toggle entries they carry, so this list cannot be swapped for them.
    /// </summary>
    [Serializable]
    public static class TBP_ACCY2DOTBTNLONG_Lov
    {
        /// <summary>Turns LCD backlight off or on</summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        /// <summary>Turns scan mode on and off</summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        /// <summary>Toggles between high and low power</summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        /// <summary>Deletes active nuisance channels</summary>
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>Locks the keypad</summary>
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        /// <summary>Unassigned</summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>Displays contacts</summary>
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        /// <summary>Cycles through the available zones</summary>
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>One touch call 1</summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        /// <summary>One touch call 2</summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        /// <summary>One touch call 3</summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        /// <summary>One touch call 4</summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        /// <summary>One touch call 5</summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        /// <summary>One touch call 6</summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        /// <summary>Allows accessory button to toggle alert tone</summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// PRIVCALL keeps the value 194 in all four tables. A code name maps to one number across
        /// tables, so a change to it here should be made in every table that lists it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        /// <summary>Displays the phone list</summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        /// <summary>
        /// TXINHIBIT with value 201 appears only in this table. Its number falls between PHONE 197
        /// and MSGUPDATE 204, and it must not collide with any other value in this class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        /// <summary>Updates the trunking status</summary>
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        /// <summary>Displays trunking system name</summary>
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        /// <summary>Site lock, does not work in 3.4.4q3</summary>
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        /// <summary>Searches for control channels within the same channel number that the channel block is mapped too</summary>
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        /// <summary>Displays the advanced status menu for trunking. Available information includes the channel, voting threshold, console, site, RSSI low threshold, and control channel.</summary>
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        /// <summary>Allows accessory button to toggle call alerts. Does not work in MOTOTRBO 3.7.4f15</summary>
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>Manual zone scroll. Supported from firmware version 3.7.4f5 and later</summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        /// <summary>Supports battery indicator. Supported in firmware version 3.7.4f5 and later</summary>
        public static readonly KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }
}
