/*
 * Holds fixed name-to-code lists for radio settings. Each static class is one list of public
 * static readonly KeyValuePair fields: the Key is text spelled the same as the field name, and the
 * Value is a nullable int code that is non-null in every entry here. The classes have no methods
 * and do not refer to one another, and nothing in them can be changed after type initialization.
 * Codes repeat across lists, and the same name can carry different codes in different lists. A
 * code therefore only has meaning together with the class it came from.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Two-entry list with codes 0 and 1. The fields are readonly, and KeyValuePair's Key and Value
    /// have no setters, so neither the entry nor its parts can be changed at run time.
    /// </summary>
    [Serializable]
    public static class RC_GPSMD_Lov
    {
        /// <summary>
        /// The key text matches the field name exactly, as it does in every entry in this file, so
        /// POWERSAVE pairs the text "POWERSAVE" with code 0.
        /// </summary>
        public static readonly KeyValuePair<string, int?> POWERSAVE = new KeyValuePair<string, int?>("POWERSAVE", 0);
        public static readonly KeyValuePair<string, int?> CONTINUOUS = new KeyValuePair<string, int?>("CONTINUOUS", 1);
    }

    /// <summary>
    /// Uses the same 0/1 shape as the list above. A bare 0 or 1 says nothing about which list it
    /// belongs to until it is paired with its class.
    /// </summary>
    [Serializable]
    public static class RC_AST25PHOTY_Lov
    {
        public static readonly KeyValuePair<string, int?> BUFFERED = new KeyValuePair<string, int?>("BUFFERED", 0);
        public static readonly KeyValuePair<string, int?> LIVE = new KeyValuePair<string, int?>("LIVE", 1);
    }

    /// <summary>
    /// Four names on the contiguous codes 0 to 3, with no gaps.
    /// </summary>
    [Serializable]
    public static class RC_IMBCVINDCT_Lov
    {
        public static readonly KeyValuePair<string, int?> NOINDICATIONDISABLE = new KeyValuePair<string, int?>("NOINDICATIONDISABLE", 0);
        public static readonly KeyValuePair<string, int?> ALERTONLY = new KeyValuePair<string, int?>("ALERTONLY", 1);
        public static readonly KeyValuePair<string, int?> DISPLAYONLY = new KeyValuePair<string, int?>("DISPLAYONLY", 2);
        public static readonly KeyValuePair<string, int?> ALERTDISPLAY = new KeyValuePair<string, int?>("ALERTDISPLAY", 3);
    }

    [Serializable]
    public static class RC_UNRWIFFILTER_Lov
    {
        /// <summary>
        /// The key text includes the STR_ prefix, so matching by key needs the full "STR_7PT8KHZ"
        /// and not a form without the prefix.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_7PT8KHZ = new KeyValuePair<string, int?>("STR_7PT8KHZ", 0);
        public static readonly KeyValuePair<string, int?> STR_5PT76KHZ = new KeyValuePair<string, int?>("STR_5PT76KHZ", 1);
    }

    /// <summary>
    /// Holds the same four names with the same codes 0 to 3 as RC_CCLKOTWRSMSEL_Lov below, but as a
    /// separate type.
    /// </summary>
    [Serializable]
    public static class RC_VCLKOTWRSMSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> RSMONLY = new KeyValuePair<string, int?>("RSMONLY", 1);
        public static readonly KeyValuePair<string, int?> RADIOONLY = new KeyValuePair<string, int?>("RADIOONLY", 2);
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }

    /// <summary>
    /// KeyValuePair is a struct, and its default Equals compares its fields, so
    /// RC_CCLKOTWRSMSEL_Lov.NONE.Equals(RC_VCLKOTWRSMSEL_Lov.NONE) is true even though the entries
    /// belong to different lists.
    /// </summary>
    [Serializable]
    public static class RC_CCLKOTWRSMSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> RSMONLY = new KeyValuePair<string, int?>("RSMONLY", 1);
        public static readonly KeyValuePair<string, int?> RADIOONLY = new KeyValuePair<string, int?>("RADIOONLY", 2);
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }

    /// <summary>
    /// Codes 0, 1 and 3 are named here and 2 is not. Looking up the name for code 2 among these
    /// fields finds no entry.
    /// </summary>
    [Serializable]
    public static class RC_EMERALMTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR", 0);
        public static readonly KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 1);
        /// <summary>
        /// SILENTWTHVCE is 3 here, and it is also 3 in RC_5TONEEMEERGENCYALARMTYPE_Lov, while
        /// REGULAR and SILENT differ between the two lists.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SILENTWTHVCE = new KeyValuePair<string, int?>("SILENTWTHVCE", 3);
    }

    /// <summary>
    /// The two codes, 3 and 12, are not consecutive, so the position of an entry in the list cannot
    /// stand in for its code.
    /// </summary>
    [Serializable]
    public static class RC_HIDBLH_Lov
    {
        public static readonly KeyValuePair<string, int?> REDHIGH = new KeyValuePair<string, int?>("REDHIGH", 3);
        public static readonly KeyValuePair<string, int?> GREENHIGH = new KeyValuePair<string, int?>("GREENHIGH", 12);
    }

    [Serializable]
    public static class RC_HOOKTYPE_Lov
    {
        /// <summary>
        /// The key is "STR_DISABLED". RC_5TONEKEYPADSEL_Lov uses plain "DISABLED", so a search for
        /// one text does not find the other.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> TIMED = new KeyValuePair<string, int?>("TIMED", 1);
        public static readonly KeyValuePair<string, int?> PERMANENT = new KeyValuePair<string, int?>("PERMANENT", 2);
    }

    /// <summary>
    /// Three names on codes 0 to 2, with NONE at 0.
    /// </summary>
    [Serializable]
    public static class RC_PRVCYSVCTP_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> BASICPRVCY = new KeyValuePair<string, int?>("BASICPRVCY", 1);
        public static readonly KeyValuePair<string, int?> ENHPRVCY = new KeyValuePair<string, int?>("ENHPRVCY", 2);
    }

    [Serializable]
    public static class RC_BTCTRCODE_Lov
    {
        public static readonly KeyValuePair<string, int?> CHN79 = new KeyValuePair<string, int?>("CHN79", 0);
        public static readonly KeyValuePair<string, int?> CHN23 = new KeyValuePair<string, int?>("CHN23", 1);
    }

    /// <summary>
    /// NONE is 1 in this list, after DISCONBTAUDIO at 0. Elsewhere in this file NONE is 0, or 255
    /// in the lockout-digit lists, so NONE has no single code.
    /// </summary>
    [Serializable]
    public static class RC_BTOFFHKOPT_Lov
    {
        public static readonly KeyValuePair<string, int?> DISCONBTAUDIO = new KeyValuePair<string, int?>("DISCONBTAUDIO", 0);
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 1);
    }

    /// <summary>
    /// Two names on codes 0 and 1.
    /// </summary>
    [Serializable]
    public static class RC_BTRPTTADRT_Lov
    {
        public static readonly KeyValuePair<string, int?> BTHEADMICAUDIO = new KeyValuePair<string, int?>("BTHEADMICAUDIO", 0);
        public static readonly KeyValuePair<string, int?> REARMICAUDIO = new KeyValuePair<string, int?>("REARMICAUDIO", 1);
    }

    /// <summary>
    /// Carries the same two pairs, ALWAYS at 0 and PRE at 1, as RC_SELCALLID_Lov below, so the
    /// entries are equal by value across the two lists.
    /// </summary>
    [Serializable]
    public static class RC_QCIIBASICSELCALL_Lov
    {
        public static readonly KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 0);
        public static readonly KeyValuePair<string, int?> PRE = new KeyValuePair<string, int?>("PRE", 1);
    }

    [Serializable]
    public static class RC_SELCALLID_Lov
    {
        public static readonly KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 0);
        public static readonly KeyValuePair<string, int?> PRE = new KeyValuePair<string, int?>("PRE", 1);
    }

    /// <summary>
    /// Eight names on the contiguous codes 0 to 7. SELCALLn carries code n minus 1; for example,
    /// SELCALL5 gives 5 minus 1, which is 4.
    /// </summary>
    [Serializable]
    public static class RC_AUTHORISATIONREQBUTTON_Lov
    {
        public static readonly KeyValuePair<string, int?> SELCALL1 = new KeyValuePair<string, int?>("SELCALL1", 0);
        public static readonly KeyValuePair<string, int?> SELCALL2 = new KeyValuePair<string, int?>("SELCALL2", 1);
        public static readonly KeyValuePair<string, int?> SELCALL3 = new KeyValuePair<string, int?>("SELCALL3", 2);
        public static readonly KeyValuePair<string, int?> SELCALL4 = new KeyValuePair<string, int?>("SELCALL4", 3);
        public static readonly KeyValuePair<string, int?> SELCALL5 = new KeyValuePair<string, int?>("SELCALL5", 4);
        public static readonly KeyValuePair<string, int?> SELCALL6 = new KeyValuePair<string, int?>("SELCALL6", 5);
        /// <summary>
        /// PTTAUTH and ADDRESSSEND carry on directly after SELCALL6 at 5, taking 6 and 7 with no
        /// gap.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PTTAUTH = new KeyValuePair<string, int?>("PTTAUTH", 6);
        public static readonly KeyValuePair<string, int?> ADDRESSSEND = new KeyValuePair<string, int?>("ADDRESSSEND", 7);
    }

    /// <summary>
    /// DISABLED takes code 0 here, which moves the shared names up. REGULAR is 1 and SILENT is 2
    /// here, against 0 and 1 in RC_EMERALMTYPE_Lov, so a stored code must be read through the list
    /// that matches its setting.
    /// </summary>
    [Serializable]
    public static class RC_5TONEEMEERGENCYALARMTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR", 1);
        public static readonly KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 2);
        public static readonly KeyValuePair<string, int?> SILENTWTHVCE = new KeyValuePair<string, int?>("SILENTWTHVCE", 3);
    }
    
    /// <summary>
    /// A single-entry list. Only code 0 has a name, and any other code matches nothing here.
    /// </summary>
    [Serializable]
    public static class RC_EMERGENCYREVERTCHAN_Lov
    {
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
    }

    /// <summary>
    /// A single-entry list in which only code 0, NONE, is named.
    /// </summary>
    [Serializable]
    public static class RC_EMERGENCYENCODETEL_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Three names on codes 0 to 2.
    /// </summary>
    [Serializable]
    public static class RC_PHDLOP_Lov
    {
        public static readonly KeyValuePair<string, int?> DELAYEDBUFFERED = new KeyValuePair<string, int?>("DELAYEDBUFFERED", 0);
        public static readonly KeyValuePair<string, int?> IMMEDIATEBUFFERED = new KeyValuePair<string, int?>("IMMEDIATEBUFFERED", 1);
        public static readonly KeyValuePair<string, int?> IMMEDIATELIVE = new KeyValuePair<string, int?>("IMMEDIATELIVE", 2);
    }

    /// <summary>
    /// Each IDn carries its own digit as its code, so ID7 gives 7. NONE sits at 255, outside 0 to
    /// 9, so it cannot collide with any digit entry.
    /// </summary>
    [Serializable]
    public static class RC_ADDRESSMANULAGENLOCKOUTDIGIT_Lov
    {
        public static readonly KeyValuePair<string, int?> ID0 = new KeyValuePair<string, int?>("ID0", 0);
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 3);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 4);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);
        public static readonly KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);
        /// <summary>
        /// No code between 10 and 254 is named, so a value such as 10 matches no entry in this
        /// list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 255);
    }

    /// <summary>
    /// Holds the same eleven pairs as the list above, ID0 to ID9 on 0 to 9 and NONE on 255, so the
    /// entries are equal by value.
    /// </summary>
    [Serializable]
    public static class RC_ADDRESSMANUALPOSLOCKOUTDIGIT_Lov
    {
        public static readonly KeyValuePair<string, int?> ID0 = new KeyValuePair<string, int?>("ID0", 0);
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 3);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 4);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);
        public static readonly KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 255);
    }

    /// <summary>
    /// The codes are offset by one here: IDn carries n minus 1, so ID1 gives 0 and ID8 gives 7.
    /// There is no ID0 and no NONE. ID3 gives 2 here but 3 in RC_ADDRESSMANUALPOSLOCKOUTDIGIT_Lov,
    /// so the same key text maps to different codes.
    /// </summary>
    [Serializable]
    public static class RC_ADDRESSMANUALDIALPOSDIGITLOCKOUT_Lov
    {
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 0);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 1);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 2);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 3);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 4);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 5);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 6);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 7);
    }

    /// <summary>
    /// Holds the same ID0 to ID9 on 0 to 9 and NONE on 255 as the address lockout-digit lists.
    /// </summary>
    [Serializable]
    public static class RC_STATUSMANUNALGENERALLOCKOUTDIGIT_Lov
    {
        public static readonly KeyValuePair<string, int?> ID0 = new KeyValuePair<string, int?>("ID0", 0);
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 3);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 4);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);
        public static readonly KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 255);
    }

    /// <summary>
    /// Holds the same eleven pairs again, equal by value to
    /// RC_STATUSMANUNALGENERALLOCKOUTDIGIT_Lov.
    /// </summary>
    [Serializable]
    public static class RC_STATUSMANUNALPOSLOCKOUTDIGIT_Lov
    {
        public static readonly KeyValuePair<string, int?> ID0 = new KeyValuePair<string, int?>("ID0", 0);
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 3);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 4);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);
        public static readonly KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 255);
    }

    /// <summary>
    /// Uses the same offset-by-one rule as RC_ADDRESSMANUALDIALPOSDIGITLOCKOUT_Lov but with only
    /// three entries: ID1, ID2 and ID3 map to 0, 1 and 2.
    /// </summary>
    [Serializable]
    public static class RC_STATUSMANDIALPOSDIGITLOCKOUT_Lov
    {
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 0);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 1);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 2);
    }

    /// <summary>
    /// A single NONE at code 0, the same pair as in RC_POWERDOWNAUTOTELGRAM_Lov below.
    /// </summary>
    [Serializable]
    public static class RC_POWERUPAUTOTELGRAM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    [Serializable]
    public static class RC_POWERDOWNAUTOTELGRAM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// A single SELECTED at code 0, the same pair as in RC_EMERGENCYREVERTCHAN_Lov and
    /// RC_POWERDOWNAUTOTELGRAMREVERTCHAN_Lov.
    /// </summary>
    [Serializable]
    public static class RC_POWERUPAUTOTELGRAMREVERTCHAN_Lov
    {
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
    }

    [Serializable]
    public static class RC_POWERDOWNAUTOTELGRAMREVERTCHAN_Lov
    {
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
    }

    /// <summary>
    /// Five names on the contiguous codes 0 to 4. The key here is plain "DISABLED", with no STR_
    /// prefix.
    /// </summary>
    [Serializable]
    public static class RC_5TONEKEYPADSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> STATUS = new KeyValuePair<string, int?>("STATUS", 1);
        public static readonly KeyValuePair<string, int?> ADDRESS = new KeyValuePair<string, int?>("ADDRESS", 2);
        public static readonly KeyValuePair<string, int?> CHANNEL = new KeyValuePair<string, int?>("CHANNEL", 3);
        public static readonly KeyValuePair<string, int?> CHANNELDIALINALLZONE = new KeyValuePair<string, int?>("CHANNELDIALINALLZONE", 4);
    }

    /// <summary>
    /// Two names on codes 0 and 1.
    /// </summary>
    [Serializable]
    public static class RC_BATTERYID_Lov
    {
        public static readonly KeyValuePair<string, int?> LITHIUM_CHEMISTRY_BATT = new KeyValuePair<string, int?>("LITHIUM_CHEMISTRY_BATT", 0);
        public static readonly KeyValuePair<string, int?> NIMH_CHEMISTRY_BATT = new KeyValuePair<string, int?>("NIMH_CHEMISTRY_BATT", 1);
    }

    /// <summary>
    /// A single-entry list. NONE at 0 is the only named code.
    /// </summary>
    [Serializable]
    public static class RC_HOMECHANNELIT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
