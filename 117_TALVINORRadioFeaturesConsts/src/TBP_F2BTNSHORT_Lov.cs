/*
 * Supplies a constant name-to-code table as public static fields of one static class, carrying the
 * same 26 pairs as TBP_F1BTNSHORT_Lov. Every pair keeps its string key equal to the field name.
 * Renaming a field without changing its string, or the reverse, breaks that match for any code
 * that relies on the key text. The class has no methods, and nothing here reads the fields.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class TBP_F2BTNSHORT_Lov
    {
        /// <summary>
        /// TGLBCKLGHTONOFF pairs the text "TGLBCKLGHTONOFF" with 128, the lowest code in the class.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGLBCKLGHTONOFF = new KeyValuePair<string, Int32?>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, Int32?> TGLSCANONOFF = new KeyValuePair<string, Int32?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, Int32?> TGLHILOWPWR = new KeyValuePair<string, Int32?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, Int32?> NUISANCEDEL = new KeyValuePair<string, Int32?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, Int32?> KYPDLOCK = new KeyValuePair<string, Int32?>("KYPDLOCK", 134);
        public static readonly KeyValuePair<string, Int32?> UNASSIGNED = new KeyValuePair<string, Int32?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, Int32?> CONTACTS = new KeyValuePair<string, Int32?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, Int32?> ZONESCROLL = new KeyValuePair<string, Int32?>("ZONESCROLL", 149);
        /// <summary>
        /// The six ONETCHCALL entries take the unbroken run 160 to 165, one code per number in the
        /// name. ONETCHCALL2, for example, is 161.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL1 = new KeyValuePair<string, Int32?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL2 = new KeyValuePair<string, Int32?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL3 = new KeyValuePair<string, Int32?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL4 = new KeyValuePair<string, Int32?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL5 = new KeyValuePair<string, Int32?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL6 = new KeyValuePair<string, Int32?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, Int32?> TGALTTONEONOFF = new KeyValuePair<string, Int32?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, Int32?> PRIVCALL = new KeyValuePair<string, Int32?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, Int32?> PHONE = new KeyValuePair<string, Int32?>("PHONE", 197);
        /// <summary>
        /// Between 197 and 212 the codes skip 198 to 200, 202, 203, 206, 210 and 211, so those
        /// numbers map to no name here.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TXINHIBIT = new KeyValuePair<string, Int32?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, Int32?> MSGUPDATE = new KeyValuePair<string, Int32?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, Int32?> SITEDISPLAY = new KeyValuePair<string, Int32?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, Int32?> SITELOCKONOFF = new KeyValuePair<string, Int32?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, Int32?> SITESEARCH = new KeyValuePair<string, Int32?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, Int32?> STATUSUPDATE = new KeyValuePair<string, Int32?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, Int32?> CALLALRT = new KeyValuePair<string, Int32?>("CALLALRT", 212);
        /// <summary>
        /// ZONETOGGLE (155) and BATTERYIND (192) come after CALLALRT (212) in the listing, so
        /// position in the class does not follow numeric order.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ZONETOGGLE = new KeyValuePair<string, Int32?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, Int32?> BATTERYIND = new KeyValuePair<string, Int32?>("BATTERYIND", 192);

    }
    
}
