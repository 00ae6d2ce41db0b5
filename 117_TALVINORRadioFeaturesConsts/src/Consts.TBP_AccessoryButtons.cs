/*
 * Defines four static classes that each publish the same 26 named codes as read-only
 * string/nullable-int pairs, where each pair's Key equals its field name and its Value is the
 * code. There is no logic and no shared state. A caller reads a field, then uses Key as the text
 * form and Value as the numeric form. Because all four classes list identical names and numbers, a
 * name resolves to the same code whichever class is consulted. An edit to one class leaves the
 * other three unchanged.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    #region TBP_ACCYNODOTBTNLONG_Lov

    /// <summary>
    /// First of the four code sets; its field list is repeated verbatim in the three classes below.
    /// Being static, it can't be instantiated, so it is read only through its fields.
    /// </summary>
    [Serializable]
    public static class TBP_ACCYNODOTBTNLONG_Lov
    {
        /// <summary>
        /// The Key string repeats the field name exactly, so nameof(TGLBCKLGHTONOFF) and
        /// TGLBCKLGHTONOFF.Key give the same text. A renamed field needs its Key string changed to
        /// match.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        /// <summary>
        /// The codes jump from 128 to 131, so 129 and 130 have no entry in any of the four classes.
        /// A reverse lookup of either value finds nothing.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        /// <summary>
        /// Value 135 is an ordinary member of the set, not a null or zero sentinel. A caller
        /// testing for "no assignment" by value must compare against 135.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// Value is declared int? but every entry here holds a number, so reading .Value.Value on
        /// these fields never meets null. Comparisons such as pair.Value == 148 go through lifted
        /// equality.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// The six numbered entries run consecutively, so ONETCHCALLn has code 159 + n. For
        /// example, ONETCHCALL4 is 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        /// <summary>
        /// Codes 193 and 194 sit between BATTERYIND's 192 and PHONE's 197. Within this class every
        /// code is distinct, so mapping a number back to its name is unambiguous.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        /// <summary>
        /// 201 lies in the 197–212 stretch, where the gaps are irregular (197, 201, 204, 205, 207,
        /// 208, 209, 212). Don't derive these codes arithmetically from their neighbours.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// Declared after the 212 entry although its code is 155, so declaration order isn't
        /// numeric order. Sort by Value when an ascending list is needed.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        /// <summary>
        /// 192 is also out of numeric order. It is the last field in every one of the four classes,
        /// so a new entry appended after it doesn't break the matching layout.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }

    #endregion TBP_ACCYNODOTBTNLONG_Lov

    #region TBP_ACCY1DOTBTNSHORT_Lov

    /// <summary>
    /// Same 26 name/code pairs as the previous class. KeyValuePair is a struct compared field by
    /// field, so KYPDLOCK from this class Equals KYPDLOCK from any other class: a stored pair
    /// doesn't record which class it came from.
    /// </summary>
    [Serializable]
    public static class TBP_ACCY1DOTBTNSHORT_Lov
    {
        /// <summary>
        /// static readonly stops the field being reassigned, and KeyValuePair's Key and Value can't
        /// be set after construction, so these pairs can't be altered at run time.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// Holds 160, one above the 159 base used by ONETCHCALL1..6.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// Keep 155 here in step with the other classes; a value changed only in this class would
        /// make the same name resolve to different codes depending on the class used.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }

    #endregion TBP_ACCY1DOTBTNSHORT_Lov

    #region TBP_ACCY1DOTBTNLONG_Lov

    /// <summary>
    /// Third copy of the same set. It is initialised by the runtime on first access to any of its
    /// fields, independently of the other three classes.
    /// </summary>
    [Serializable]
    public static class TBP_ACCY1DOTBTNLONG_Lov
    {
        /// <summary>
        /// Code 128 is the lowest value in every class. A check that a code belongs to this set
        /// can't use a plain range test from 128 to 212, because numbers such as 129, 130 and 150
        /// fall inside that range but are absent.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// ONETCHCALL2 holds 161, i.e. 159 + 2.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// 155 sits out of numeric order here, just as in the other classes.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }

    #endregion TBP_ACCY1DOTBTNLONG_Lov

    #region TBP_ACCY2DOTBTNSHORT_Lov

    /// <summary>
    /// Last of the four copies, with the same 26 fields and values. Adding a name means adding it
    /// to each class that should offer it; nothing copies entries between them.
    /// </summary>
    [Serializable]
    public static class TBP_ACCY2DOTBTNSHORT_Lov
    {
        /// <summary>
        /// Matches TGLBCKLGHTONOFF in the other three classes: same Key text and same 128.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// ONETCHCALL1 is 159 + 1 = 160, the start of the consecutive 160–165 block.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public static readonly KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public static readonly KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public static readonly KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public static readonly KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// 155 falls between ZONESCROLL's 149 and ONETCHCALL1's 160 numerically, although it is
        /// declared near the end.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        /// <summary>
        /// Final entry of the set; its 192 is lower than the 193–212 codes declared above it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }

    #endregion TBP_ACCY2DOTBTNSHORT_Lov
}
