/*
 * Defines the fixed list of values for a short press of side button 1, built the same way: each
 * static readonly field pairs a key spelled like the field name with a nullable integer code. It
 * has the same 27 keys and codes as the short-press list for side button 2. It differs from the
 * long-press list for button 1 in one entry only: EMERGENCYON with code 136 replaces EMERGENCYOFF
 * with code 137. No methods or mutable state are involved, so entries are read straight from the
 * fields.
 */
using System;
using System.Collections.Generic;

#region LOV SIDE BUTTN 1 SHORT PRESS

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class TBM_P1BTNSHORT_Lov
    {
        /// <summary>
        /// Each Key is a string literal written by hand rather than produced by nameof. Renaming a
        /// field therefore leaves its Key unchanged, so the name and the literal must be edited
        /// together. The same keys are repeated in the other lists, so those must be kept in step
        /// as well.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// EMERGENCYON (136) is the only entry that sets this list apart from the button 1
        /// long-press list, which uses EMERGENCYOFF (137) instead.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
        /// <summary>
        /// The one-touch call entries use codes 160 through 165 in order, so ONETCHCALL1 is 160 and
        /// ONETCHCALL6 is 165.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?>("BACKLIGHT", 166);
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?>("TGLINTRNLPAONOFF", 187);
        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?>("TGLEXTNLPAONONFF", 188);

        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// ZONETOGGLE (155) comes after CALLALRT (212), so this list is not in ascending code
        /// order. Code that relies on sorted codes must sort them itself.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
    }
}
#endregion
