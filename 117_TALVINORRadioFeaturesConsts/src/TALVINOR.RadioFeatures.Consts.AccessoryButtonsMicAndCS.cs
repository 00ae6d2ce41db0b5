#pragma warning disable 1591
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Holds 27 entries. Their values run from 131 to 212 with gaps, so a number that falls inside
    /// that range is not necessarily a member; 134 and 136, for example, match no entry in this
    /// class.
    /// </summary>
    [Serializable]
    public static class TBM_ACCY1DOTBTNLONG_Lov
    {

        /// <summary>
        /// Each field is a struct value, so code that reads it gets its own copy. Value is declared
        /// as int? but is filled in for every entry in this file, so callers must still unwrap it
        /// with .Value or a null check before using it as an int.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>
        /// UNASSIGNED is an ordinary entry with the number 135. It is not null and not 0, so code
        /// that tests for "no choice" must compare against this value rather than against a missing
        /// Value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// This entry, 137, is the only one that separates the long-press lists from
        /// TBM_ACCY2DOTBTNSHORT_Lov, which has EMERGENCYON 136 at this position instead.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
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
        /// Although declared last, 155 falls between ZONESCROLL 149 and HRNLGTTGL 156. Declaration
        /// order is therefore not numeric order, and anything that needs the entries sorted must
        /// sort on Value, not on field order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
    }

    /// <summary>
    /// Holds the same 27 names and numbers as TBM_ACCY1DOTBTNLONG_Lov, with one exception:
    /// EMERGENCYON 136 replaces EMERGENCYOFF 137. A value of 137 taken from a long-press list
    /// therefore matches nothing here, and 136 matches nothing there.
    /// </summary>
    [Serializable]
    public static class TBM_ACCY2DOTBTNSHORT_Lov
    {

        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// 136 appears only in this class in this file; neither long-press list declares it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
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
        /// ZONETOGGLE again sits out of numeric order, at 155 after entries valued up to 212,
        /// exactly as in the other two button lists.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
    }

    /// <summary>
    /// Matches TBM_ACCY1DOTBTNLONG_Lov entry by entry, with the same 27 names, the same numbers and
    /// the same order. A change to one of the two lists has no effect on the other, because each
    /// declares its own fields.
    /// </summary>
    [Serializable]
    public static class TBM_ACCY2DOTBTNLONG_Lov
    {

        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// Like the first long-press list, this one carries EMERGENCYOFF 137 where the short-press
        /// list has EMERGENCYON 136.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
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
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
    }

    /// <summary>
    /// The first of four classes with the same four entries, numbered 0 through 3 with no gaps.
    /// Because the numbers are contiguous, a value can be range-checked as 0 to 3, but it cannot
    /// tell the four classes apart.
    /// </summary>
    [Serializable]
    public static class RP_INTMICWDNOIREDLSEL_Lov
    {

        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 1);
        public static readonly KeyValuePair<string, int?> AGGRESSIVE = new KeyValuePair<string, int?>("AGGRESSIVE", 2);
        /// <summary>
        /// INVALID is declared as an ordinary member with the number 3. Code that lists or loops
        /// over members of this class picks it up like the others unless it filters it out by name
        /// or number.
        /// </summary>
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }

    /// <summary>
    /// Has the same OFF, NORMAL, AGGRESSIVE and INVALID entries with numbers 0 to 3 as
    /// RP_INTMICWDNOIREDLSEL_Lov, but declares them separately.
    /// </summary>
    [Serializable]
    public static class RP_INTMICBGNOIREDLSEL_Lov
    {

        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 1);
        public static readonly KeyValuePair<string, int?> AGGRESSIVE = new KeyValuePair<string, int?>("AGGRESSIVE", 2);
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }

    /// <summary>
    /// Another separate copy of the 0 to 3 list; editing one of these four classes does not change
    /// the rest.
    /// </summary>
    [Serializable]
    public static class RP_EXTMICWDNOIREDLSEL_Lov
    {

        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 1);
        public static readonly KeyValuePair<string, int?> AGGRESSIVE = new KeyValuePair<string, int?>("AGGRESSIVE", 2);
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }

    /// <summary>
    /// Last of the four 0 to 3 lists. Its entries match the other three in name, number and order.
    /// </summary>
    [Serializable]
    public static class RP_EXTMICBGNOIREDLSEL_Lov
    {

        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 1);
        public static readonly KeyValuePair<string, int?> AGGRESSIVE = new KeyValuePair<string, int?>("AGGRESSIVE", 2);
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }

    /// <summary>
    /// Holds a single entry, NONE with number 0. It is the first of five such one-entry classes in
    /// this file, and the same number 0 also means OFF or MANUAL in other classes here.
    /// </summary>
    [Serializable]
    public static class RP_CSTMAUDINTMICNOIREDPROITEMTYPE_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Another one-entry list containing only NONE 0, declared separately from the one above.
    /// </summary>
    [Serializable]
    public static class RP_CSTMAUDEXTMICNOIREDPROITEMTYPE_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// One-entry list, NONE 0.
    /// </summary>
    [Serializable]
    public static class CS_CONVEMERPROCITEMTYPE_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// One-entry list, NONE 0.
    /// </summary>
    [Serializable]
    public static class CS_DTPROCITEMTYPE_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// One-entry list, NONE 0; this is the last of the five single-NONE classes.
    /// </summary>
    [Serializable]
    public static class CS_CONVSYSQCIITLSTITEMTYPE_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Only two numbers are members: 0 for MDC and 6 for ASTRO. The values 1 through 5 match no
    /// entry, so a range check alone cannot validate a value from this class.
    /// </summary>
    [Serializable]
    public static class CS_RETRYCON_Lov
    {

        public static readonly KeyValuePair<string, int?> MDC = new KeyValuePair<string, int?>("MDC", 0);
        public static readonly KeyValuePair<string, int?> ASTRO = new KeyValuePair<string, int?>("ASTRO", 6);
    }

    /// <summary>
    /// Three contiguous entries numbered 0, 1 and 2, with NONE at 0.
    /// </summary>
    [Serializable]
    public static class CS_DTMFACKTY_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> DIGIT = new KeyValuePair<string, int?>("DIGIT", 1);
        public static readonly KeyValuePair<string, int?> ID = new KeyValuePair<string, int?>("ID", 2);
    }

    /// <summary>
    /// The numbers 0, 2 and 3 are members while 1 is not. A value of 1 therefore matches no entry
    /// even though it lies between MANUAL and AUTO.
    /// </summary>
    [Serializable]
    public static class CS_SELINCALRSTCONTY_Lov
    {

        public static readonly KeyValuePair<string, int?> MANUAL = new KeyValuePair<string, int?>("MANUAL", 0);
        public static readonly KeyValuePair<string, int?> AUTO = new KeyValuePair<string, int?>("AUTO", 2);
        public static readonly KeyValuePair<string, int?> AUTOWCARRIER = new KeyValuePair<string, int?>("AUTOWCARRIER", 3);
    }

    /// <summary>
    /// Two entries, 0 and 1. Neither entry is a NONE or OFF choice, so 0 here stands for
    /// RADIOTRACE.
    /// </summary>
    [Serializable]
    public static class CS_RMMD_Lov
    {

        public static readonly KeyValuePair<string, int?> RADIOTRACE = new KeyValuePair<string, int?>("RADIOTRACE", 0);
        public static readonly KeyValuePair<string, int?> REMOTEMONITOR = new KeyValuePair<string, int?>("REMOTEMONITOR", 1);
    }

    /// <summary>
    /// Three contiguous entries numbered 0 to 2, with NONE at 0.
    /// </summary>
    [Serializable]
    public static class CS_TXTMSGSVC_Lov
    {

        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> LISTONLY = new KeyValuePair<string, int?>("LISTONLY", 1);
        public static readonly KeyValuePair<string, int?> UNLIMITED = new KeyValuePair<string, int?>("UNLIMITED", 2);
    }

    /// <summary>
    /// The stored numbers are 0 and 1, not the figures 8 and 32 that appear in the names. Reading
    /// Value yields only the position of the choice, so any size has to be taken from the name.
    /// </summary>
    [Serializable]
    public static class CS_FLASH_SIZE_Lov
    {

        /// <summary>
        /// Key and field name both read FlashSize_8M in mixed case, unlike the all-capital names
        /// elsewhere in this file. Code that matches on Key must use this exact spelling.
        /// </summary>
        public static readonly KeyValuePair<string, int?> FlashSize_8M = new KeyValuePair<string, int?>("FlashSize_8M", 0);
        public static readonly KeyValuePair<string, int?> FlashSize_32M = new KeyValuePair<string, int?>("FlashSize_32M", 1);
    }

    /// <summary>
    /// Numbering starts at 1, so 0, which is the default of an int, matches no entry in this class.
    /// An unset int field would therefore not map to either firmware choice.
    /// </summary>
    [Serializable]
    public static class CS_FWTYPE_Lov
    {

        public static readonly KeyValuePair<string, int?> FWTYPE_ANALOG_AND_DIGITAL = new KeyValuePair<string, int?>("FWTYPE_ANALOG_AND_DIGITAL", 1);
        public static readonly KeyValuePair<string, int?> FWTYPE_ANALOG = new KeyValuePair<string, int?>("FWTYPE_ANALOG", 2);
    }

    /// <summary>
    /// Also numbered from 1, with entries 1 and 2. Like CS_FWTYPE_Lov, it has no entry for 0.
    /// </summary>
    [Serializable]
    public static class CS_FWDTPEN_Lov
    {

        public static readonly KeyValuePair<string, int?> NONEFWDTP = new KeyValuePair<string, int?>("NONEFWDTP", 1);
        public static readonly KeyValuePair<string, int?> WITHFWDTP = new KeyValuePair<string, int?>("WITHFWDTP", 2);
    }

    /// <summary>
    /// Three contiguous entries numbered 0 to 2, with DEFAULT at 0, so the default of an int maps
    /// to DEFAULT here.
    /// </summary>
    [Serializable]
    public static class RC_MICSELRULE_Lov
    {

        public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
        public static readonly KeyValuePair<string, int?> MICFOLLOWSPTT = new KeyValuePair<string, int?>("MICFOLLOWSPTT", 1);
        public static readonly KeyValuePair<string, int?> EXTERNALPTTONLY = new KeyValuePair<string, int?>("EXTERNALPTTONLY", 2);
    }
}
#pragma warning restore 1591
