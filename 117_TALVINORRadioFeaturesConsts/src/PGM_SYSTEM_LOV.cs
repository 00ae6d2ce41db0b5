/*
 * Declares fixed lists of named values. Each one is a static class whose public fields pair a
 * symbolic name with an optional integer code. In every field, the Key string is the same text as
 * the field's own name, and the Value is an int? so that an entry can be listed with no numeric
 * code. The classes hold no state except these readonly fields, which static initialisation sets
 * once, and nothing here looks them up or orders them. The three button lists at the end share
 * most names and codes, but each list has its own copy of every field.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Has two entries, with codes 0 and 90; the code for SEC_90 is the number that appears in its
    /// name.
    /// </summary>
    [Serializable]
    public static class NETSET_WIFIDNSSDFEATURE_Lov
    {

        /// <summary>
        /// Zero is the only other code this list names, so looking up any code other than 0 or 90,
        /// such as 30, finds no entry here.
        /// </summary>
        public readonly static KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public readonly static KeyValuePair<string, int?> SEC_90 = new KeyValuePair<string, int?>("SEC_90", 90);
    }

    /// <summary>
    /// Three entries with the contiguous codes 0, 1 and 2; the combined option has code 0 and each
    /// single path takes the next number.
    /// </summary>
    [Serializable]
    public static class RC_CONNECTIONPATH_Lov
    {

        public readonly static KeyValuePair<string, int?> ON_PREM_AND_CLOUD = new KeyValuePair<string, int?>("ON_PREM_AND_CLOUD", 0);
        public readonly static KeyValuePair<string, int?> ON_PREM = new KeyValuePair<string, int?>("ON_PREM", 1);
        public readonly static KeyValuePair<string, int?> ON_CLOUD = new KeyValuePair<string, int?>("ON_CLOUD", 2);
    }

    /// <summary>
    /// The codes run 0 to 4, skip 5 and end at 6. Declaration order does not follow the codes,
    /// because MDCMODE (4) comes after the null PHONECALLMODE, so field position cannot stand in
    /// for a code.
    /// </summary>
    [Serializable]
    public static class OTC_CALLMODETYPE_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public readonly static KeyValuePair<string, int?> DGTLCONV6PT25 = new KeyValuePair<string, int?>("DGTLCONV6PT25", 1);
        public readonly static KeyValuePair<string, int?> DGTLCONVCAPPLUS = new KeyValuePair<string, int?>("DGTLCONVCAPPLUS", 2);
        public readonly static KeyValuePair<string, int?> HOME_REVERT = new KeyValuePair<string, int?>("HOME_REVERT", 3);
        /// <summary>
        /// The Value is null here. Comparing it with an int using == gives false, and reading
        /// Value.Value throws InvalidOperationException, so callers must check HasValue before
        /// unwrapping it.
        /// </summary>
        public readonly static KeyValuePair<string, int?> PHONECALLMODE = new KeyValuePair<string, int?>("PHONECALLMODE", null);
        public readonly static KeyValuePair<string, int?> MDCMODE = new KeyValuePair<string, int?>("MDCMODE", 4);
        /// <summary>
        /// This is the only field in the file that carries an attribute, which stays available as
        /// metadata through reflection; its code 6 is the highest in this list.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public readonly static KeyValuePair<string, int?> DMR3MODE = new KeyValuePair<string, int?>("DMR3MODE", 6);
    }

    /// <summary>
    /// Its only entry is NONE with code 0, so no nonzero code has a name in this list.
    /// </summary>
    [Serializable]
    public static class OTC_HMREVTITEM_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Like the list above, this one holds only NONE with code 0.
    /// </summary>
    [Serializable]
    public static class OTC_DMR3STATUSMESSAGELISTENTRYITEM_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Holds only NONE with code 0, the same pair as the list before it but declared as a separate
    /// field.
    /// </summary>
    [Serializable]
    public static class OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Holds only NONE with code 0, so a lookup of any other code finds no match here.
    /// </summary>
    [Serializable]
    public static class OTC_UCLITEM_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// The codes start at 1, so code 0 has no name here, and the numbered entries use 1 to 5 and 7,
    /// leaving 6 unnamed. MESSAGE and STATUS both have a null Value. A Dictionary keyed by Value
    /// would throw ArgumentNullException on the first of them, so such a map must skip null codes.
    /// </summary>
    [Serializable]
    public static class OTC_CALLTYPE_Lov
    {

        /// <summary>
        /// Code 1 is the lowest number in this list.
        /// </summary>
        public readonly static KeyValuePair<string, int?> GRPCALL = new KeyValuePair<string, int?>("GRPCALL", 1);
        public readonly static KeyValuePair<string, int?> PRICALL = new KeyValuePair<string, int?>("PRICALL", 2);
        public readonly static KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 4);
        public readonly static KeyValuePair<string, int?> QUICKTXT = new KeyValuePair<string, int?>("QUICKTXT", 5);
        public readonly static KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", null);
        public readonly static KeyValuePair<string, int?> STATUS = new KeyValuePair<string, int?>("STATUS", null);
        /// <summary>
        /// Declared after the two null entries, but its code 3 falls between PRICALL (2) and
        /// CALLALRT (4) in numeric order.
        /// </summary>
        public readonly static KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 3);
        public readonly static KeyValuePair<string, int?> DYNAMICTGREPLACED = new KeyValuePair<string, int?>("DYNAMICTGREPLACED", 7);
    }

    /// <summary>
    /// NONE has code 0, and each CALLn has code n; for example, CALL4 maps to 4. The codes
    /// therefore cover exactly 0 to 6 with no gaps.
    /// </summary>
    [Serializable]
    public static class OTC_5TONEBTN_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public readonly static KeyValuePair<string, int?> CALL1 = new KeyValuePair<string, int?>("CALL1", 1);
        public readonly static KeyValuePair<string, int?> CALL2 = new KeyValuePair<string, int?>("CALL2", 2);
        public readonly static KeyValuePair<string, int?> CALL3 = new KeyValuePair<string, int?>("CALL3", 3);
        public readonly static KeyValuePair<string, int?> CALL4 = new KeyValuePair<string, int?>("CALL4", 4);
        public readonly static KeyValuePair<string, int?> CALL5 = new KeyValuePair<string, int?>("CALL5", 5);
        public readonly static KeyValuePair<string, int?> CALL6 = new KeyValuePair<string, int?>("CALL6", 6);
    }

    /// <summary>
    /// A single-entry list: NONE with code 0.
    /// </summary>
    [Serializable]
    public static class OTC_TXTMSGITEM_Lov
    {

        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Has 27 entries with codes from 128 to 212, with gaps in between. The last two fields break
    /// numeric order, so sorting must use Value rather than declaration order. This list has
    /// EMERGENCYON (136), where the long-press list has EMERGENCYOFF (137).
    /// </summary>
    [Serializable]
    public static class TBP_TOPBTNSHORT_Lov
    {

        public readonly static KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public readonly static KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public readonly static KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public readonly static KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>
        /// This field is its own copy of the pair, so changing a code here leaves the same-named
        /// field in the other two button lists unchanged; they must be edited together to stay
        /// matched.
        /// </summary>
        public readonly static KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        public readonly static KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// No other list in this file has code 136.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        public readonly static KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public readonly static KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// The codes follow ONETCHCALLn = 159 + n, so ONETCHCALL1 is 160 and ONETCHCALL6 is 165.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public readonly static KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public readonly static KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public readonly static KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public readonly static KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public readonly static KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        /// <summary>
        /// Code 193 sits one above BATTERYIND's 192, which is declared at the end of the list.
        /// </summary>
        public readonly static KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public readonly static KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public readonly static KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public readonly static KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public readonly static KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public readonly static KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public readonly static KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public readonly static KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public readonly static KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        /// <summary>
        /// At 212, this is the highest code in the list, even though two fields are declared after
        /// it.
        /// </summary>
        public readonly static KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// Its code 155 falls between ZONESCROLL (149) and ONETCHCALL1 (160) in numeric order.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        /// <summary>
        /// Code 192 falls between ONETCHCALL6 (165) and TGALTTONEONOFF (193) in numeric order.
        /// </summary>
        public readonly static KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }

    /// <summary>
    /// Matches the short-press list above in field order, names and codes, apart from one field.
    /// This list has EMERGENCYOFF (137) and no EMERGENCYON, so a lookup of 136 finds nothing here.
    /// It also has 27 entries.
    /// </summary>
    [Serializable]
    public static class TBP_TOPBTNLONG_Lov
    {

        public readonly static KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public readonly static KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public readonly static KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public readonly static KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public readonly static KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        public readonly static KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// 137 is the only code that appears in this list alone.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        public readonly static KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public readonly static KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// The same formula applies here as in the short-press list, ONETCHCALLn = 159 + n.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public readonly static KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public readonly static KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public readonly static KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public readonly static KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public readonly static KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public readonly static KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public readonly static KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        public readonly static KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public readonly static KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public readonly static KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public readonly static KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public readonly static KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public readonly static KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public readonly static KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        /// <summary>
        /// CALLALRT has code 212 in this list; OTC_CALLTYPE uses the same name for code 4, so the
        /// two must not be mixed when converting by name.
        /// </summary>
        public readonly static KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// Like the short-press list, these last two fields are declared after the 212 entry, so
        /// this list is also out of numeric order at its tail.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public readonly static KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }

    /// <summary>
    /// Shares names and codes with the two lists above but has neither emergency entry, which
    /// leaves 26 entries. Neither 136 nor 137 resolves to a name here.
    /// </summary>
    [Serializable]
    public static class TBP_S1BTNSHORT_Lov
    {

        public readonly static KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public readonly static KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public readonly static KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public readonly static KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public readonly static KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        /// <summary>
        /// UNASSIGNED keeps code 135 in all three button lists.
        /// </summary>
        public readonly static KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public readonly static KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public readonly static KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// Here too, ONETCHCALLn is 159 + n.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public readonly static KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public readonly static KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public readonly static KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public readonly static KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public readonly static KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public readonly static KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        public readonly static KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 194);
        /// <summary>
        /// PHONE is 197 in the button lists but 3 in OTC_CALLTYPE, so the same key text maps to
        /// different codes depending on the list.
        /// </summary>
        public readonly static KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public readonly static KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public readonly static KeyValuePair<string, int?> MSGUPDATE = new KeyValuePair<string, int?>("MSGUPDATE", 204);
        public readonly static KeyValuePair<string, int?> SITEDISPLAY = new KeyValuePair<string, int?>("SITEDISPLAY", 205);
        public readonly static KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 207);
        public readonly static KeyValuePair<string, int?> SITESEARCH = new KeyValuePair<string, int?>("SITESEARCH", 208);
        public readonly static KeyValuePair<string, int?> STATUSUPDATE = new KeyValuePair<string, int?>("STATUSUPDATE", 209);
        public readonly static KeyValuePair<string, int?> CALLALRT = new KeyValuePair<string, int?>("CALLALRT", 212);
        /// <summary>
        /// As in the other button lists, ZONETOGGLE (155) and BATTERYIND (192) come last in
        /// declaration order even though their codes are not the highest.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public readonly static KeyValuePair<string, int?> BATTERYIND = new KeyValuePair<string, int?>("BATTERYIND", 192);
    }
}
