using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This table lists short press functions for this button, with the string key always equal to
    /// the field name. It offers EMERGENCYON 136 but not EMERGENCYOFF 137, which sits only in the
    /// matching long press table, so the two presses split the emergency on and off functions. Its
    /// entries and values are identical to TBM_ACCY1DOTBTNSHORT_Lov. An edit to one should be
    /// checked against the other so the two do not drift apart. ZONETOGGLE 155 is declared last,
    /// out of numeric order, so the declaration order is not a sorted value order.
    /// </summary>
    [Serializable]
    public static class TBM_ACCYNODOTBTNSHORT_Lov
    {
        /// <summary>Turns scan mode on and off</summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        /// <summary>Toggles between high and low power</summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        /// <summary>Deletes active nuisance channels</summary>
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>Keypad is unassigned</summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>Transmits an emergency alarm once.</summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        /// <summary>Displays contacts</summary>
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        /// <summary>Cycles through the available zones</summary>
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// HRNLGTTGL carries 156 in every TBM table shown. The number sits between ZONETOGGLE 155
        /// and ONETCHCALL1 160, and nearby values are already taken, so a new entry needs a number
        /// not used elsewhere in the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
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
        /// <summary>Maps the backlight button to a normal button to cause the backlight to stay on indefinitely.</summary>
        public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?>("BACKLIGHT", 166);
        /// <summary>Toggloes the internal PA on and off in MDC radios. It applies to the APX800 and APX 6000 radios where internal and external PAs are housed in the same location</summary>
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?>("TGLINTRNLPAONOFF", 187);
        /// <summary>Toggloes the external PA on and off in MDC radios. It applies to the APX800 and APX 6000 radios where internal and external PAs are housed in the same location</summary>
        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?>("TGLEXTNLPAONONFF", 188);
        /// <summary>Allows accessory button to toggle alert tone</summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        /// <summary>Displays the private call ID list. Is obsolete in current MOTOTRBO versions</summary>
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        /// <summary>Displays the phone list</summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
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
    }
}
