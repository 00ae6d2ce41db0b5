/*
 * Defines a fixed table of named integer codes, each one a public static readonly field holding a
 * KeyValuePair whose Key is the field's own name as a string and whose Value is a nullable Int32.
 * Every field is set once, when the type is first initialized, and nothing in the class reads or
 * changes another field. Callers use an entry either by its field name or by comparing against its
 * Key or Value. The fields are not in numeric order. A few numbers are shared by two entries, so a
 * lookup from number back to name cannot always tell them apart.
 */
using System;
using System.Collections.Generic;
namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The class is static and has no members other than these fields. It is never instantiated, so
    /// an entry can only be reached as CBM_P2BTNSHORT_Lov.FieldName or by reflecting over the
    /// type's public static fields.
    /// </summary>
    [Serializable()]
    public static class CBM_P2BTNSHORT_Lov
    {
        /// <summary>
        /// Each entry repeats its field name as the Key, so WAVERADIOTOGGLE.Key is
        /// "WAVERADIOTOGGLE" and WAVERADIOTOGGLE.Value is 238, with HasValue true. The Value type
        /// allows null, but every entry in this class sets a number, from 130 up to 244.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> WAVERADIOTOGGLE = new KeyValuePair<string, Int32?>("WAVERADIOTOGGLE", 238);
        public static readonly KeyValuePair<string, Int32?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, Int32?>("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly KeyValuePair<string, Int32?> WAVECHANNELLIST = new KeyValuePair<string, Int32?>("WAVECHANNELLIST", 233);
        /// <summary>
        /// HOMECHANNELREMINDERSILENCED (222) comes before HOMECHANNELRESET (223), and the numbers
        /// jump around all through the file. Code that depends on order must sort by Value rather
        /// than rely on declaration order.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, Int32?>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, Int32?> HOMECHANNELRESET = new KeyValuePair<string, Int32?>("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, Int32?> INDOORLOCATIONONOFF = new KeyValuePair<string, Int32?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The attribute attaches a release string to the TOGGLEMUTEONOFF field only. It leaves the
        /// pair's Key and Value unchanged and can be read only through reflection on this field's
        /// FieldInfo.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Int32?> TOGGLEMUTEONOFF = new KeyValuePair<string, Int32?>("TOGGLEMUTEONOFF", 230);
        public static readonly KeyValuePair<string, Int32?> REPLAYTTSMSG = new KeyValuePair<string, Int32?>("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, Int32?> TOGTRILLENHANCE = new KeyValuePair<string, Int32?>("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, Int32?> CONFIRM = new KeyValuePair<string, Int32?>("CONFIRM", 221);
        /// <summary>
        /// KeyValuePair is a struct, so reading a field hands the caller a copy. The readonly
        /// modifier stops the field itself from being reassigned after type initialization.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGLRPTRTLKARD = new KeyValuePair<string, Int32?>("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, Int32?> TGLSCANONOFF = new KeyValuePair<string, Int32?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, Int32?> TGLHILOWPWR = new KeyValuePair<string, Int32?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, Int32?> NUISANCEDEL = new KeyValuePair<string, Int32?>("NUISANCEDEL", 133);
        /// <summary>
        /// Despite its name, UNASSIGNED carries the number 135, not null. A check for this entry
        /// must compare against 135 or against this field, because no entry here has a null Value.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> UNASSIGNED = new KeyValuePair<string, Int32?>("UNASSIGNED", 135);
        /// <summary>
        /// EMERGENCYON (136) and its companion EMERGENCYOFF (137) hold adjacent numbers but sit far
        /// apart in the file.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> EMERGENCYON = new KeyValuePair<string, Int32?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, Int32?> TGLTGHTNORMSQLCH = new KeyValuePair<string, Int32?>("TGLTGHTNORMSQLCH", 138);
        public static readonly KeyValuePair<string, Int32?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, Int32?>("REMOTE_VOICE_DEKEY", 140);
        public static readonly KeyValuePair<string, Int32?> TGPRVSERVONOFF = new KeyValuePair<string, Int32?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// QUCKTEXT shares the number 143 with MESSAGE further down. A search by Value alone, such
        /// as the first field whose Value equals 143, returns whichever of the two it reaches
        /// first. A comparison of whole pairs still tells them apart, because their Keys differ.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> QUCKTEXT = new KeyValuePair<string, Int32?>("QUCKTEXT", 143);
        public static readonly KeyValuePair<string, Int32?> REMTEMNTR = new KeyValuePair<string, Int32?>("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, Int32?> RADIOCHCK = new KeyValuePair<string, Int32?>("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, Int32?> RADIOENABLE = new KeyValuePair<string, Int32?>("RADIOENABLE", 146);
        public static readonly KeyValuePair<string, Int32?> RADIODISABLED = new KeyValuePair<string, Int32?>("RADIODISABLED", 147);
        public static readonly KeyValuePair<string, Int32?> UCL = new KeyValuePair<string, Int32?>("UCL", 148);
        public static readonly KeyValuePair<string, Int32?> ZONESCROLL = new KeyValuePair<string, Int32?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, Int32?> MANUALDIALPRVTE = new KeyValuePair<string, Int32?>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, Int32?> HRNLGTTGL = new KeyValuePair<string, Int32?>("HRNLGTTGL", 156);
        /// <summary>
        /// ONETCHCALL1 to ONETCHCALL6 are consecutive, so suffix n maps to 159 + n. For example,
        /// ONETCHCALL4 gives 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL1 = new KeyValuePair<string, Int32?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL2 = new KeyValuePair<string, Int32?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL3 = new KeyValuePair<string, Int32?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL4 = new KeyValuePair<string, Int32?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL5 = new KeyValuePair<string, Int32?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL6 = new KeyValuePair<string, Int32?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, Int32?> BACKLIGHT = new KeyValuePair<string, Int32?>("BACKLIGHT", 166);
        /// <summary>
        /// TGOPTBOARD1 to TGOPTBOARD6 follow the same pattern, with suffix n mapping to 166 + n.
        /// For example, TGOPTBOARD3 gives 166 + 3 = 169, and the run ends at 172.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD1 = new KeyValuePair<string, Int32?>("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD2 = new KeyValuePair<string, Int32?>("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD3 = new KeyValuePair<string, Int32?>("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD4 = new KeyValuePair<string, Int32?>("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD5 = new KeyValuePair<string, Int32?>("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD6 = new KeyValuePair<string, Int32?>("TGOPTBOARD6", 172);
        public static readonly KeyValuePair<string, Int32?> PERMMNTR = new KeyValuePair<string, Int32?>("PERMMNTR", 176);
        /// <summary>
        /// TGLINTRNLPAONOFF (187) and TGLEXTNLPAONONFF (188) share their numbers with TOGINTPAONOFF
        /// and TOGEXTPAONOFF below. Mapping 187 or 188 back to a name therefore has two candidates
        /// each.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGLINTRNLPAONOFF = new KeyValuePair<string, Int32?>("TGLINTRNLPAONOFF", 187);
        public static readonly KeyValuePair<string, Int32?> TGLEXTNLPAONONFF = new KeyValuePair<string, Int32?>("TGLEXTNLPAONONFF", 188);
        /// <summary>
        /// VIOBTN1 to VIOBTN3 map suffix n to 188 + n, giving 189, 190 and 191. This run starts
        /// right after the shared 188.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> VIOBTN1 = new KeyValuePair<string, Int32?>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, Int32?> VIOBTN2 = new KeyValuePair<string, Int32?>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, Int32?> VIOBTN3 = new KeyValuePair<string, Int32?>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, Int32?> TGALTTONEONOFF = new KeyValuePair<string, Int32?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// TOGGLEVOX (152) sits between values in the 190s and 170s. Its number falls inside the
        /// 148 to 153 stretch that also holds UCL, ZONESCROLL, MANUALDIALPRVTE and PHONEMANUALDIAL.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TOGGLEVOX = new KeyValuePair<string, Int32?>("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, Int32?> SITELOCKONOFF = new KeyValuePair<string, Int32?>("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, Int32?> ROAMONOFF = new KeyValuePair<string, Int32?>("ROAMONOFF", 174);
        public static readonly KeyValuePair<string, Int32?> EMERGENCYOFF = new KeyValuePair<string, Int32?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, Int32?> RADIOALIAS = new KeyValuePair<string, Int32?>("RADIOALIAS", 157);
        public static readonly KeyValuePair<string, Int32?> PHONECALL = new KeyValuePair<string, Int32?>("PHONECALL", 198);
        public static readonly KeyValuePair<string, Int32?> PHONEMANUALDIAL = new KeyValuePair<string, Int32?>("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, Int32?> DISPSITEALIAS = new KeyValuePair<string, Int32?>("DISPSITEALIAS", 207);
        public static readonly KeyValuePair<string, Int32?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, Int32?>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, Int32?> ZONETOGGLE = new KeyValuePair<string, Int32?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, Int32?> PHONEEXIT = new KeyValuePair<string, Int32?>("PHONEEXIT", 199);
        /// <summary>
        /// MESSAGE repeats 143, the same number as QUCKTEXT above. Equality on Value treats the two
        /// as one code.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> MESSAGE = new KeyValuePair<string, Int32?>("MESSAGE", 143);
        public static readonly KeyValuePair<string, Int32?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, Int32?>("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, Int32?> CHNANNCMNT = new KeyValuePair<string, Int32?>("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, Int32?> TOGDAYNIGHTDISP = new KeyValuePair<string, Int32?>("TOGDAYNIGHTDISP", 182);
        public static readonly KeyValuePair<string, Int32?> TOGCALLFWDSTT = new KeyValuePair<string, Int32?>("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, Int32?> TOGMIKEAGCONOFF = new KeyValuePair<string, Int32?>("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, Int32?> TOGVOXANNONOFF = new KeyValuePair<string, Int32?>("TOGVOXANNONOFF", 186);
        /// <summary>
        /// TOGINTPAONOFF and TOGEXTPAONOFF repeat 187 and 188 from TGLINTRNLPAONOFF and
        /// TGLEXTNLPAONONFF. The Keys are different strings, so only name-based lookups separate
        /// them.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TOGINTPAONOFF = new KeyValuePair<string, Int32?>("TOGINTPAONOFF", 187);
        public static readonly KeyValuePair<string, Int32?> TOGEXTPAONOFF = new KeyValuePair<string, Int32?>("TOGEXTPAONOFF", 188);
        public static readonly KeyValuePair<string, Int32?> STATUSLST = new KeyValuePair<string, Int32?>("STATUSLST", 194);
        public static readonly KeyValuePair<string, Int32?> CALLLOGACC = new KeyValuePair<string, Int32?>("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, Int32?> CALLALERT = new KeyValuePair<string, Int32?>("CALLALERT", 196);
        /// <summary>
        /// IATOG (197) shares its number with PHONE further down. A reverse map built with
        /// Dictionary.Add keyed on Value would throw on the second of these, while one built with
        /// the indexer would keep only the later entry.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> IATOG = new KeyValuePair<string, Int32?>("IATOG", 197);
        /// <summary>
        /// CHANNELUP (200) and CHANNELDOWN (201) are adjacent numbers. Nothing in this class links
        /// them beyond that.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CHANNELUP = new KeyValuePair<string, Int32?>("CHANNELUP", 200);
        public static readonly KeyValuePair<string, Int32?> CHANNELDOWN = new KeyValuePair<string, Int32?>("CHANNELDOWN", 201);
        public static readonly KeyValuePair<string, Int32?> BRIGHTNESS = new KeyValuePair<string, Int32?>("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, Int32?> GPSONOFF = new KeyValuePair<string, Int32?>("GPSONOFF", 203);
        public static readonly KeyValuePair<string, Int32?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, Int32?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly KeyValuePair<string, Int32?> NOTIFICATIONS = new KeyValuePair<string, Int32?>("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, Int32?> FLEXIBLERXLIST = new KeyValuePair<string, Int32?>("FLEXIBLERXLIST", 214);
        /// <summary>
        /// BLUTTHCNN (178) and BLUTTHDCNN (179) are declared before BLUTTHDISCTOG (177), another
        /// case where file order runs against numeric order.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BLUTTHCNN = new KeyValuePair<string, Int32?>("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, Int32?> BLUTTHDCNN = new KeyValuePair<string, Int32?>("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, Int32?> BLUTTHDISCTOG = new KeyValuePair<string, Int32?>("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, Int32?> TGLSCRAMLING = new KeyValuePair<string, Int32?>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, Int32?> TOGSCMBLCODE = new KeyValuePair<string, Int32?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// PHONE repeats 197 from IATOG. Comparing by Value alone cannot distinguish the two
        /// entries.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> PHONE = new KeyValuePair<string, Int32?>("PHONE", 197);
        public static readonly KeyValuePair<string, Int32?> CANCEL = new KeyValuePair<string, Int32?>("CANCEL", 217);
        public static readonly KeyValuePair<string, Int32?> TOGGLEWIFIONOFF = new KeyValuePair<string, Int32?>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, Int32?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, Int32?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, Int32?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLETRANSMITINHIBITONOFF", 228);
        /// <summary>
        /// Like TOGGLEMUTEONOFF, this field carries the release attribute. These are the only two
        /// entries in the class that do, and the attribute leaves the pair's Key and Value
        /// unchanged.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Int32?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// RECENTCALLS through CHANNELKNOB run 241 to 244 with no shared numbers among them.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> RECENTCALLS = new KeyValuePair<string, Int32?>("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, Int32?> CURRENTSITEINFO = new KeyValuePair<string, Int32?>("CURRENTSITEINFO", 242);
        public static readonly KeyValuePair<string, Int32?> RADIOENABLEDISABLE = new KeyValuePair<string, Int32?>("RADIOENABLEDISABLE", 243);
        /// <summary>
        /// CHANNELKNOB holds 244, the highest number in the table. A range check over every entry
        /// here would span 130 (TGLRPTRTLKARD) to 244.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CHANNELKNOB = new KeyValuePair<string, Int32?>("CHANNELKNOB", 244);
    }

}
