/*
 * A static table of named integer codes, apparently for the short-press actions of a programmable
 * radio button. Each public field is a KeyValuePair whose Key is a text label and whose Value is a
 * nullable int code. No entry here has a null Value. No methods live here: callers read the fields
 * directly, and the runtime's static initializer builds all of them once, in the order written,
 * before the first field is used. The codes are not sorted and a few repeat, so lookups by number
 * need care.
 */
using System;
using System.Collections.Generic;

using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The class is static, so it has no instances and one process-wide set of fields. Because
    /// every field is static readonly and KeyValuePair is an immutable struct, neither the pair nor
    /// its Key or Value can be changed after initialization. Reading a field gives the caller its
    /// own copy of the struct.
    /// </summary>
    [Serializable]
    public static class CBP_F2BTNSHORT_Lov
    {
        /// <summary>
        /// Every Key is spelled exactly like its field name, so a name found by reflection and the
        /// pair's Key agree. A new entry should keep that match. Order in the source is not
        /// numeric: 238 comes before 237 here, so anything that needs the codes ranked must sort on
        /// Value itself.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> WAVERADIOTOGGLE = new KeyValuePair<string, Nullable<int>>("WAVERADIOTOGGLE", 238);
        /// <summary>
        /// Same form as the other entries; the wrap onto the next line changes nothing.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, Nullable<int>>("TOGGLECALLPRIORITYLEVEL"
            , 237);
        public static readonly KeyValuePair<string, Nullable<int>> WAVECHANNELLIST = new KeyValuePair<string, Nullable<int>>("WAVECHANNELLIST"
            , 233);
        /// <summary>
        /// HOMECHANNELREMINDERSILENCED and HOMECHANNELRESET take the adjacent codes 222 and 223,
        /// although INDOORLOCATIONONOFF (227) sits between them and the next step up in the source.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, Nullable<int>>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, Nullable<int>> HOMECHANNELRESET = new KeyValuePair<string, Nullable<int>>("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, Nullable<int>> INDOORLOCATIONONOFF = new KeyValuePair<string, Nullable<int>>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The attribute only adds metadata to this field, readable through reflection. It does not
        /// change the Key, the Value or how the field is initialized.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLEMUTEONOFF = new KeyValuePair<string, Nullable<int>>("TOGGLEMUTEONOFF", 230);
        public static readonly KeyValuePair<string, Nullable<int>> REPLAYTTSMSG = new KeyValuePair<string, Nullable<int>>("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, Nullable<int>> TOGEXTERNALAUDIO = new KeyValuePair<string, Nullable<int>>("TOGEXTERNALAUDIO", 219);
        public static readonly KeyValuePair<string, Nullable<int>> TOGTRILLENHANCE = new KeyValuePair<string, Nullable<int>>("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, Nullable<int>> CONFIRM = new KeyValuePair<string, Nullable<int>>("CONFIRM", 221);
        /// <summary>
        /// 128 is the lowest code in the class. From here to ZONESCROLL the values mostly climb by
        /// one, 128 through 149, skipping 139 and 142.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> TGLBCKLGHTONOFF = new KeyValuePair<string, Nullable<int>>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, Nullable<int>> TGLMNTRONOFF = new KeyValuePair<string, Nullable<int>>("TGLMNTRONOFF", 129);
        public static readonly KeyValuePair<string, Nullable<int>> TGLRPTRTLKARD = new KeyValuePair<string, Nullable<int>>("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, Nullable<int>> TGLSCANONOFF = new KeyValuePair<string, Nullable<int>>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, Nullable<int>> NUISANCEDEL = new KeyValuePair<string, Nullable<int>>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, Nullable<int>> KYPDLOCK = new KeyValuePair<string, Nullable<int>>("KYPDLOCK", 134);
        /// <summary>
        /// UNASSIGNED is a real code, 135, not a null Value. A caller testing HasValue or comparing
        /// with null will not see it as empty. It has to compare against 135, or against this
        /// field.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> UNASSIGNED = new KeyValuePair<string, Nullable<int>>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, Nullable<int>> TGLTGHTNORMSQLCH = new KeyValuePair<string, Nullable<int>>("TGLTGHTNORMSQLCH", 138);
        /// <summary>
        /// This Key keeps the underscores of the field name. String comparison with == in C# is
        /// ordinal and case-sensitive, so a lookup by Key must use this exact spelling and casing.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> REMOTE_VOICE_DEKEY = new KeyValuePair<string, Nullable<int>>("REMOTE_VOICE_DEKEY", 140);
        public static readonly KeyValuePair<string, Nullable<int>> TGPRVSERVONOFF = new KeyValuePair<string, Nullable<int>>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// QUCKTEXT and MESSAGE (further down) both carry 143. A reverse lookup from 143 cannot
        /// tell them apart. If the fields were loaded into a Dictionary keyed on Value with Add,
        /// the second of the two would raise an ArgumentException.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> QUCKTEXT = new KeyValuePair<string, Nullable<int>>("QUCKTEXT", 143);
        public static readonly KeyValuePair<string, Nullable<int>> REMTEMNTR = new KeyValuePair<string, Nullable<int>>("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, Nullable<int>> RADIOCHCK = new KeyValuePair<string, Nullable<int>>("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, Nullable<int>> RADIOENABLE = new KeyValuePair<string, Nullable<int>>("RADIOENABLE", 146);
        public static readonly KeyValuePair<string, Nullable<int>> RADIODISABLED = new KeyValuePair<string, Nullable<int>>("RADIODISABLED", 147);
        public static readonly KeyValuePair<string, Nullable<int>> UCL = new KeyValuePair<string, Nullable<int>>("UCL", 148);
        public static readonly KeyValuePair<string, Nullable<int>> ZONESCROLL = new KeyValuePair<string, Nullable<int>>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, Nullable<int>> MANUALDIALPRVTE = new KeyValuePair<string, Nullable<int>>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, Nullable<int>> RADIOALIAS = new KeyValuePair<string, Nullable<int>>("RADIOALIAS", 157);
        /// <summary>
        /// The six one-touch-call entries run consecutively from 160 to 165, so entry n has code
        /// 159 + n. For example, ONETCHCALL4 is 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ONETCHCALL1 = new KeyValuePair<string, Nullable<int>>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, Nullable<int>> ONETCHCALL2 = new KeyValuePair<string, Nullable<int>>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, Nullable<int>> ONETCHCALL3 = new KeyValuePair<string, Nullable<int>>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, Nullable<int>> ONETCHCALL4 = new KeyValuePair<string, Nullable<int>>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, Nullable<int>> ONETCHCALL5 = new KeyValuePair<string, Nullable<int>>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, Nullable<int>> ONETCHCALL6 = new KeyValuePair<string, Nullable<int>>("ONETCHCALL6", 165);
        /// <summary>
        /// The six TGOPTBOARD entries follow the same pattern from 167 to 172: entry n has code 166
        /// + n, so TGOPTBOARD3 is 166 + 3 = 169. 166 itself, just below, is not used by any field.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> TGOPTBOARD1 = new KeyValuePair<string, Nullable<int>>("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, Nullable<int>> TGOPTBOARD2 = new KeyValuePair<string, Nullable<int>>("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, Nullable<int>> TGOPTBOARD3 = new KeyValuePair<string, Nullable<int>>("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, Nullable<int>> TGOPTBOARD4 = new KeyValuePair<string, Nullable<int>>("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, Nullable<int>> TGOPTBOARD5 = new KeyValuePair<string, Nullable<int>>("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, Nullable<int>> TGOPTBOARD6 = new KeyValuePair<string, Nullable<int>>("TGOPTBOARD6", 172);
        public static readonly KeyValuePair<string, Nullable<int>> TGLRADIOACCSPK = new KeyValuePair<string, Nullable<int>>("TGLRADIOACCSPK", 175);
        /// <summary>
        /// VIOBTN1 to VIOBTN3 take 189, 190 and 191, that is 188 + n. 187 and 188 are not used by
        /// any entry.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> VIOBTN1 = new KeyValuePair<string, Nullable<int>>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, Nullable<int>> VIOBTN2 = new KeyValuePair<string, Nullable<int>>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, Nullable<int>> VIOBTN3 = new KeyValuePair<string, Nullable<int>>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, Nullable<int>> TGALTTONEONOFF = new KeyValuePair<string, Nullable<int>>("TGALTTONEONOFF", 193);
        /// <summary>
        /// After 193 the source drops back to 152. From here on, fields fill gaps in the lower
        /// range and no longer follow numeric order.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLEVOX = new KeyValuePair<string, Nullable<int>>("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, Nullable<int>> SITELOCKONOFF = new KeyValuePair<string, Nullable<int>>("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, Nullable<int>> ROAMONOFF = new KeyValuePair<string, Nullable<int>>("ROAMONOFF", 174);
        public static readonly KeyValuePair<string, Nullable<int>> PHONECALL = new KeyValuePair<string, Nullable<int>>("PHONECALL", 198);
        public static readonly KeyValuePair<string, Nullable<int>> PHONEMANUALDIAL = new KeyValuePair<string, Nullable<int>>("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, Nullable<int>> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, Nullable<int>>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, Nullable<int>> DISPSITEALIAS = new KeyValuePair<string, Nullable<int>>("DISPSITEALIAS", 207);
        public static readonly KeyValuePair<string, Nullable<int>> TGLHILOWPWR = new KeyValuePair<string, Nullable<int>>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, Nullable<int>> ZONETOGGLE = new KeyValuePair<string, Nullable<int>>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, Nullable<int>> PHONEEXIT = new KeyValuePair<string, Nullable<int>>("PHONEEXIT", 199);
        /// <summary>
        /// 143 again: MESSAGE duplicates the code of QUCKTEXT. Any consumer that maps codes back to
        /// labels must decide which label wins.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MESSAGE = new KeyValuePair<string, Nullable<int>>("MESSAGE", 143);
        public static readonly KeyValuePair<string, Nullable<int>> BLUTTHHEADAUDSWCH = new KeyValuePair<string, Nullable<int>>("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, Nullable<int>> CHNANNCMNT = new KeyValuePair<string, Nullable<int>>("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, Nullable<int>> TOGDAYNIGHTDISP = new KeyValuePair<string, Nullable<int>>("TOGDAYNIGHTDISP", 182);
        public static readonly KeyValuePair<string, Nullable<int>> TOGMIKEAGCONOFF = new KeyValuePair<string, Nullable<int>>("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, Nullable<int>> TOGVOXANNONOFF = new KeyValuePair<string, Nullable<int>>("TOGVOXANNONOFF", 186);
        public static readonly KeyValuePair<string, Nullable<int>> CALLLOGACC = new KeyValuePair<string, Nullable<int>>("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, Nullable<int>> CALLALERT = new KeyValuePair<string, Nullable<int>>("CALLALERT", 196);
        /// <summary>
        /// IATOG and PHONE, further down, share 197. That is the second code, after 143, that
        /// belongs to two fields in this table.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> IATOG = new KeyValuePair<string, Nullable<int>>("IATOG", 197);
        public static readonly KeyValuePair<string, Nullable<int>> BRIGHTNESS = new KeyValuePair<string, Nullable<int>>("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, Nullable<int>> BTN_PRESS_FUNC_ACTION_LIST = new KeyValuePair<string, Nullable<int>>("BTN_PRESS_FUNC_ACTION_LIST", 204);
        public static readonly KeyValuePair<string, Nullable<int>> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, Nullable<int>>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly KeyValuePair<string, Nullable<int>> RINGTONESTYLE = new KeyValuePair<string, Nullable<int>>("RINGTONESTYLE", 208);
        public static readonly KeyValuePair<string, Nullable<int>> NOTIFICATIONS = new KeyValuePair<string, Nullable<int>>("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, Nullable<int>> FLEXIBLERXLIST = new KeyValuePair<string, Nullable<int>>("FLEXIBLERXLIST", 214);
        public static readonly KeyValuePair<string, Nullable<int>> TOGCALLFWDSTT = new KeyValuePair<string, Nullable<int>>("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, Nullable<int>> STATUSLST = new KeyValuePair<string, Nullable<int>>("STATUSLST", 194);
        public static readonly KeyValuePair<string, Nullable<int>> GPSONOFF = new KeyValuePair<string, Nullable<int>>("GPSONOFF", 203);
        public static readonly KeyValuePair<string, Nullable<int>> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, Nullable<int>>("TGLDYNAMICDISTORTIONCONTROL", 213);
        /// <summary>
        /// EMERGENCYON and EMERGENCYOFF use the neighbouring codes 136 and 137, filling the gap
        /// between UNASSIGNED (135) and TGLTGHTNORMSQLCH (138).
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> EMERGENCYON = new KeyValuePair<string, Nullable<int>>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, Nullable<int>> EMERGENCYOFF = new KeyValuePair<string, Nullable<int>>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, Nullable<int>> MANDOWN = new KeyValuePair<string, Nullable<int>>("MANDOWN", 210);
        public static readonly KeyValuePair<string, Nullable<int>> BLUTTHCNN = new KeyValuePair<string, Nullable<int>>("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, Nullable<int>> BLUTTHDCNN = new KeyValuePair<string, Nullable<int>>("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, Nullable<int>> BATTINDICATOR = new KeyValuePair<string, Nullable<int>>("BATTINDICATOR", 192);
        public static readonly KeyValuePair<string, Nullable<int>> BLUTTHDISCTOG = new KeyValuePair<string, Nullable<int>>("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, Nullable<int>> TGLSCRAMLING = new KeyValuePair<string, Nullable<int>>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, Nullable<int>> TOGSCMBLCODE = new KeyValuePair<string, Nullable<int>>("TOGSCMBLCODE", 212);
        /// <summary>
        /// PHONE repeats 197, already held by IATOG. Matching on Value alone cannot distinguish the
        /// two.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> PHONE = new KeyValuePair<string, Nullable<int>>("PHONE", 197);
        public static readonly KeyValuePair<string, Nullable<int>> TXINHIBIT = new KeyValuePair<string, Nullable<int>>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, Nullable<int>> CANCEL = new KeyValuePair<string, Nullable<int>>("CANCEL", 217);
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLEWIFIONOFF = new KeyValuePair<string, Nullable<int>>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, Nullable<int>> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, Nullable<int>>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, Nullable<int>>("TOGGLEVIBRATESTRENGTH", 226);
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, Nullable<int>>("TOGGLETRANSMITINHIBITONOFF", 228);
  
        /// <summary>
        /// 215 fills the slot between FLEXIBLERXLIST (214) and REPLAYTTSMSG (216) in the numeric
        /// sequence, even though it is placed near the end of the source.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CP_BATTERY_SELECTION = new KeyValuePair<string, Nullable<int>>("CP_BATTERY_SELECTION", 215);
        /// <summary>
        /// A second field carries the same attribute. As with TOGGLEMUTEONOFF, it is metadata only
        /// and leaves the code 232 untouched.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, Nullable<int>>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// From RECENTCALLS to TOGGLEDAYLIGHTSAVING the codes climb from 241 to 249, skipping 245.
        /// 249 is the highest code below the separate block that follows.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> RECENTCALLS = new KeyValuePair<string, Nullable<int>>("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, Nullable<int>> CURRENTSITEINFO = new KeyValuePair<string, Nullable<int>>("CURRENTSITEINFO", 242);
        public static readonly KeyValuePair<string, Nullable<int>> RADIOENABLEDISABLE = new KeyValuePair<string, Nullable<int>>("RADIOENABLEDISABLE", 243);
        public static readonly KeyValuePair<string, Nullable<int>> CHANNELKNOB = new KeyValuePair<string, Nullable<int>>("CHANNELKNOB", 244);
        public static readonly KeyValuePair<string, Nullable<int>> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, Nullable<int>>("PLAYLATESTNEXTAUDIO", 246);
        public static readonly KeyValuePair<string, Nullable<int>> PLAYALLAUDIOS = new KeyValuePair<string, Nullable<int>>("PLAYALLAUDIOS", 247);
        public static readonly KeyValuePair<string, Nullable<int>> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, Nullable<int>>("TIMEANDDATEANNOUNCEMENT", 248);
        /// <summary>
        /// Wrapped like the others. This entry closes the block of codes that all fit below 256.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, Nullable<int>>("TOGGLEDAYLIGHTSAVING"
            , 249);
        /// <summary>
        /// A separate block starts at 4096, which is 0x1000, and runs through 4100 with five
        /// entries. These are the only codes here that do not fit in a byte. In an unchecked
        /// context, (byte)4096 is 0 and (byte)4100 is 4, so truncating would make them look like
        /// small codes.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> BARCODESCANNING = new KeyValuePair<string, Nullable<int>>("BARCODESCANNING", 4096);
        public static readonly KeyValuePair<string, Nullable<int>> APPBROWSER = new KeyValuePair<string, Nullable<int>>("APPBROWSER", 4097);
        public static readonly KeyValuePair<string, Nullable<int>> STILLIMAGECAMERA = new KeyValuePair<string, Nullable<int>>("STILLIMAGECAMERA", 4098);
        public static readonly KeyValuePair<string, Nullable<int>> VIDEOCAMERA = new KeyValuePair<string, Nullable<int>>("VIDEOCAMERA", 4099);
        /// <summary>
        /// 4100 is the largest code in the class and the last of five consecutive values, 4096 + 4
        /// = 4100. A new entry in this block would take 4101 unless that collides with another
        /// field.
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> WORKTICKETING = new KeyValuePair<string, Nullable<int>>("WORKTICKETING", 4100);
    }
}
