/*
 * Declares a fixed table of named integer codes for the CBM_ACCY1DOTBTNLONG list, each held as a
 * static readonly KeyValuePair whose Key is the entry's name as text and whose Value is a nullable
 * int. The class has no methods or state beyond these fields, so callers read a field directly to
 * get the text and the number together. Entries are not declared in numeric order, and four
 * numbers belong to two entries each, so code that maps a number back to an entry cannot rely on a
 * single match.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;
// ReSharper disable CheckNamespace
namespace TALVINOR.RadioFeatures.Consts // ReSharper restore CheckNamespace
{
    /// <summary>
    /// A static class cannot be instantiated, so every entry is reached through the type name, as
    /// in CBM_ACCY1DOTBTNLONG_Lov.CONFIRM. Each field is set once during type initialization and,
    /// being readonly, cannot be reassigned; since KeyValuePair is a struct, reading a field hands
    /// the caller a copy rather than a shared object.
    /// </summary>
    [Serializable]
    public static class CBM_ACCY1DOTBTNLONG_Lov
    {
        /// <summary>
        /// In every entry the Key string is spelled exactly like the field name, so
        /// VOICECONTROLACTIVATION.Key is "VOICECONTROLACTIVATION" and its Value is 240; renaming a
        /// field without editing its string makes the two differ. The Value type is int?, yet each
        /// entry here carries a number, so Value.HasValue is true for all of them.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VOICECONTROLACTIVATION = new KeyValuePair<string, int?> ("VOICECONTROLACTIVATION", 240);
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?> ("WAVERADIOTOGGLE", 238);
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?> ("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?> ("WAVECHANNELLIST", 233);
        /// <summary>
        /// Declaration order does not follow the numbers: HOMECHANNELREMINDERSILENCED (222) comes
        /// before HOMECHANNELRESET (223), then 227 follows, and CONFIRM with 221 appears only
        /// further down, so anything needing numeric order has to sort by Value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?> ("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?> ("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?> ("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The OriginalReleaseVer attribute tags this field with a release string; only this entry
        /// and TOGGLERESPONSEINHIBITONOFF carry it, and it changes neither Key nor Value.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?> ("TOGGLEMUTEONOFF", 230);
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?> ("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?> ("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?> ("CONFIRM", 221);
        /// <summary>
        /// From here the codes mostly rise from 130, the lowest in the class, with gaps: 134, 139
        /// and 142 have no entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?> ("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?> ("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?> ("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?> ("NUISANCEDEL", 133);
        /// <summary>
        /// UNASSIGNED is an ordinary entry with Value 135 rather than a null Value, so a HasValue
        /// check alone does not single it out.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?> ("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?> ("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?> ("TGLTGHTNORMSQLCH", 138);
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?> ("REMOTE_VOICE_DEKEY", 140);
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?> ("TGPRVSERVONOFF", 141);
        /// <summary>
        /// QUCKTEXT shares 143 with MESSAGE further down, so searching the class for Value 143
        /// finds two entries, and which one comes first depends on the order the caller walks them.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?> ("QUCKTEXT", 143);
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?> ("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?> ("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?> ("RADIOENABLE", 146);
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?> ("RADIODISABLED", 147);
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?> ("UCL", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?> ("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?> ("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?> ("HRNLGTTGL", 156);
        /// <summary>
        /// The six ONETCHCALL entries take consecutive codes from 160 and the six TGOPTBOARD
        /// entries from 167, so each number is its base plus its suffix minus one, e.g. ONETCHCALL4
        /// = 160 + 3 = 163 and TGOPTBOARD6 = 167 + 5 = 172.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?> ("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?> ("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?> ("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?> ("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?> ("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?> ("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?> ("BACKLIGHT", 166);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?> ("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?> ("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?> ("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?> ("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?> ("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?> ("TGOPTBOARD6", 172);
        public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?> ("PERMMNTR", 176);
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?> ("TGLINTRNLPAONOFF", 187);
        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?> ("TGLEXTNLPAONONFF", 188);
        /// <summary>
        /// VIOBTN1 to VIOBTN3 run 189 to 191; 192 has no entry, and TGALTTONEONOFF takes 193.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?> ("VIOBTN1", 189);
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?> ("VIOBTN2", 190);
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?> ("VIOBTN3", 191);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?> ("TGALTTONEONOFF", 193);
        /// <summary>
        /// From this line on the rising run stops: TOGGLEVOX (152), SITELOCKONOFF (173),
        /// EMERGENCYON (136) and ZONETOGGLE (155) fill numbers skipped above, so a field's position
        /// says nothing about its code.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?> ("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?> ("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?> ("ROAMONOFF", 174);
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?> ("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?> ("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?> ("RADIOALIAS", 157);
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?> ("PHONECALL", 198);
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?> ("DISPSITEALIAS", 207);
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?> ("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?> ("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?> ("PHONEEXIT", 199);
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?> ("MESSAGE", 143);
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?> ("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?> ("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?> ("TOGDAYNIGHTDISP", 182);
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?> ("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?> ("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?> ("TOGVOXANNONOFF", 186);
        /// <summary>
        /// TOGINTPAONOFF and TOGEXTPAONOFF hold 187 and 188, the same Values as TGLINTRNLPAONOFF
        /// and TGLEXTNLPAONONFF above, so comparing by Value treats each pair as one entry while
        /// comparing by Key keeps them apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGINTPAONOFF = new KeyValuePair<string, int?> ("TOGINTPAONOFF", 187);
        public static readonly KeyValuePair<string, int?> TOGEXTPAONOFF = new KeyValuePair<string, int?> ("TOGEXTPAONOFF", 188);
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?> ("STATUSLST", 194);
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?> ("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?> ("CALLALERT", 196);
        /// <summary>
        /// IATOG holds 197, as does PHONE further down; with 143, 187 and 188 this makes four codes
        /// that each belong to two entries.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?> ("IATOG", 197);
        public static readonly KeyValuePair<string, int?> CHANNELUP = new KeyValuePair<string, int?> ("CHANNELUP", 200);
        public static readonly KeyValuePair<string, int?> CHANNELDOWN = new KeyValuePair<string, int?> ("CHANNELDOWN", 201);
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?> ("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?> ("GPSONOFF", 203);
        /// <summary>
        /// Keys copy field names exactly, underscores included here and in REMOTE_VOICE_DEKEY, so
        /// matching on Key text needs these precise spellings.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?> ("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?> ("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?> ("FLEXIBLERXLIST", 214);
        /// <summary>
        /// The three BLUTTH entries here are declared out of order, 178, 179 and then 177, while
        /// BLUTTHHEADAUDSWCH above takes 180.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?> ("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?> ("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?> ("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?> ("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?> ("TOGSCMBLCODE", 212);
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?> ("PHONE", 197);
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?> ("CANCEL", 217);
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?> ("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?> ("WIFISTATUSANNOUNCEMENT", 225);
        /// <summary>
        /// Codes from 224 to 232 are split between this block and the top of the class, where
        /// HOMECHANNELRESET (223), INDOORLOCATIONONOFF (227) and TOGGLEMUTEONOFF (230) sit; 226 and
        /// 231 have no entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?> ("TOGGLETRANSMITINHIBITONOFF", 228);
        public static readonly KeyValuePair<string, int?> REKEY = new KeyValuePair<string, int?> ("REKEY", 229);
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?> ("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// The last four entries are consecutive, 241 to 244, and CHANNELKNOB at 244 is the highest
        /// code in the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?> ("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?> ("CURRENTSITEINFO", 242);
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?> ("RADIOENABLEDISABLE", 243);
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?> ("CHANNELKNOB", 244);
    }
}
