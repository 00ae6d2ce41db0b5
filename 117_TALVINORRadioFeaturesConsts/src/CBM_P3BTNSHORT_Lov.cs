/*
 * Holds the fixed list of values a free button's short press can be set to, each as a
 * name-and-number pair kept in a public static read-only field. The string key of every entry
 * repeats its own field name exactly. The nullable int value carries the numeric code, and no
 * entry here leaves it null. Nothing is computed: every field is set once when the class is first
 * used, and no field depends on another, so their order in the file carries no meaning. Four
 * numeric codes appear twice under different names, so a search by code alone cannot tell those
 * pairs apart.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using BL.Constructor.Interface;
    using System.Collections.Generic;

    /// <summary>
    /// Represents fixed set of Free Button Short Press Items.
    /// </summary>
    [System.SerializableAttribute()]
    public static class CBM_P3BTNSHORT_Lov
    {
        /// <summary>
        /// Entries are not sorted by code. This group at the top carries codes from 216 to 238, so
        /// code order cannot be inferred from a field's position.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The attribute marks only this field and TOGGLERESPONSEINHIBITONOFF, so code that
        /// reflects over the fields for it will find it on just these two entries.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);
        /// <summary>
        /// From here the codes restart at 130 and mostly climb by one. Some gaps, such as 134, 139
        /// and 142, are used by no entry in this class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>
        /// UNASSIGNED is an ordinary entry with the real code 135, not a null value. A caller
        /// testing the nullable Value for null will not detect it; it has to be matched by key or
        /// code.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// EMERGENCYON takes 136, and EMERGENCYOFF, declared much further down, takes 137. The two
        /// are adjacent by code but not by position.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);
        /// <summary>
        /// Apart from BTN_PRESS_FUNC_JOB_TICKETS, this is the only key containing underscores. Code
        /// that builds or parses keys must not assume they hold letters and digits only.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// QUCKTEXT shares code 143 with MESSAGE below. Comparing whole pairs still separates them
        /// by key, but a lookup by code alone cannot.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);
        /// <summary>
        /// UCL is kept exactly as spelled. Because every key equals its field name, renaming the
        /// field without also changing the string would break that match.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
        /// <summary>
        /// The six numbered entries take consecutive codes 160 to 165, so the nth one has code 159
        /// + n; for example, ONETCHCALL4 is 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?>("BACKLIGHT", 166);
        /// <summary>
        /// Same pattern: TGOPTBOARD n has code 166 + n, running from 167 to 172, so TGOPTBOARD3 is
        /// 169. BACKLIGHT above holds 166, the code just before the series.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);
        public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?>("PERMMNTR", 176);
        /// <summary>
        /// These two entries share 187 and 188 with TOGINTPAONOFF and TOGEXTPAONOFF further down,
        /// so each of those codes has two names in this class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?>("TGLINTRNLPAONOFF", 187);
        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?>("TGLEXTNLPAONONFF", 188);
        /// <summary>
        /// VIOBTN n maps to 188 + n, giving 189, 190 and 191 for the three buttons.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// From here, entries fill codes between the earlier groups out of order, for example 152
        /// here beside 173 and 174. A clash for a new code can only be found by scanning the whole
        /// list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);
        /// <summary>
        /// EMERGENCYOFF is 137, one above EMERGENCYON, which sits near the start of the 130-range
        /// group.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);
        /// <summary>
        /// MESSAGE reuses 143 from QUCKTEXT, so whichever of the two a caller picks, the stored
        /// number is the same.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);
        /// <summary>
        /// TOGINTPAONOFF repeats 187 from TGLINTRNLPAONOFF.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGINTPAONOFF = new KeyValuePair<string, int?>("TOGINTPAONOFF", 187);
        /// <summary>
        /// TOGEXTPAONOFF repeats 188 from TGLEXTNLPAONONFF.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGEXTPAONOFF = new KeyValuePair<string, int?>("TOGEXTPAONOFF", 188);
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);
        /// <summary>
        /// IATOG holds 197, which PHONE also holds further down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);
        public static readonly KeyValuePair<string, int?> CHANNELUP = new KeyValuePair<string, int?>("CHANNELUP", 200);
        public static readonly KeyValuePair<string, int?> CHANNELDOWN = new KeyValuePair<string, int?>("CHANNELDOWN", 201);
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);
        /// <summary>
        /// These three entries sit at codes 177 to 179, although they are declared after codes
        /// above 200. BLUTTHDISCTOG, the lowest at 177, comes last of the three.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// PHONE repeats 197 from IATOG and is the last of the four repeated codes in the list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        /// <summary>
        /// This is the second and last field carrying the release attribute. It is declared the
        /// same way as the one on TOGGLEMUTEONOFF.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// The last four entries take consecutive codes 241 to 244, the highest in the class, so no
        /// entry uses any number above 244.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);
        /// <summary>
        /// CHANNELKNOB at 244 closes the list. The field is static readonly and cannot be
        /// reassigned, and KeyValuePair's Key and Value properties have no setters, so the pair
        /// cannot be changed through this field.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
    }
}
