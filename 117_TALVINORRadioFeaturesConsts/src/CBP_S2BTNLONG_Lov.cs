/*
 * Declares a closed set of named integer codes as static read-only pairs. In each pair the Key is
 * a string equal to the field's own name and the Value is the number, so one field supplies both
 * the text form and the numeric form. Nothing here computes, reads or changes the entries. Every
 * Value is non-null even though the type allows null. Codes are neither unique nor sorted, and
 * ranges have gaps, so code that maps numbers back to names must handle both.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Being static, the class cannot be instantiated. Its fields are set once by the type
    /// initializer on first access. KeyValuePair is a struct with get-only Key and Value, and the
    /// fields are readonly, so no entry can be reassigned or altered afterwards.
    /// </summary>
    [Serializable()]
    public static class CBP_S2BTNLONG_Lov
    {
        /// <summary>
        /// Declaration order does not follow numeric order: the first seven entries run 240, 238,
        /// 237, 233, 222, 223, 227. Anything that needs a stable numeric order should sort by Value
        /// rather than rely on field order.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> VOICECONTROLACTIVATION = new KeyValuePair<string, Int32?>("VOICECONTROLACTIVATION", 240);
        public static readonly KeyValuePair<string, Int32?> WAVERADIOTOGGLE = new KeyValuePair<string, Int32?>("WAVERADIOTOGGLE", 238);
        public static readonly KeyValuePair<string, Int32?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, Int32?>("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly KeyValuePair<string, Int32?> WAVECHANNELLIST = new KeyValuePair<string, Int32?>("WAVECHANNELLIST", 233);
        public static readonly KeyValuePair<string, Int32?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, Int32?>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, Int32?> HOMECHANNELRESET = new KeyValuePair<string, Int32?>("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, Int32?> INDOORLOCATIONONOFF = new KeyValuePair<string, Int32?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The attribute applies only to the single field declared directly below it, not to the
        /// entries around it.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Int32?> TOGGLEMUTEONOFF = new KeyValuePair<string, Int32?>("TOGGLEMUTEONOFF", 230); //This is IA Mute button
        //Button Configurations for Long Button Press - Starts
        public static readonly KeyValuePair<string, Int32?> TGLBCKLGHTONOFF = new KeyValuePair<string, Int32?>("TGLBCKLGHTONOFF", 128);
        /// <summary>
        /// From TGLBCKLGHTONOFF at 128 through TGLTGHTNORMSQLCH at 138 the codes rise by exactly
        /// one per entry. Code 139 is not used by any field in this class.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGLMNTRONOFF = new KeyValuePair<string, Int32?>("TGLMNTRONOFF", 129);
        public static readonly KeyValuePair<string, Int32?> TGLRPTRTLKARD = new KeyValuePair<string, Int32?>("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, Int32?> TGLSCANONOFF = new KeyValuePair<string, Int32?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, Int32?> TGLHILOWPWR = new KeyValuePair<string, Int32?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, Int32?> NUISANCEDEL = new KeyValuePair<string, Int32?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, Int32?> KYPDLOCK = new KeyValuePair<string, Int32?>("KYPDLOCK", 134);
        /// <summary>
        /// Despite its name, this entry carries a real code, 135. It is not null or zero. A
        /// default(KeyValuePair&lt;string, Int32?&gt;) has a null Key and a null Value, so it never
        /// equals this entry.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> UNASSIGNED = new KeyValuePair<string, Int32?>("UNASSIGNED", 135);
        /// <summary>
        /// Emergency on and off are two separate codes, 136 and 137, rather than one code with a
        /// state flag.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> EMERGENCYON = new KeyValuePair<string, Int32?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, Int32?> EMERGENCYOFF = new KeyValuePair<string, Int32?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, Int32?> TGLTGHTNORMSQLCH = new KeyValuePair<string, Int32?>("TGLTGHTNORMSQLCH", 138);
        // ongoing the call on remote, the bit by following  01 will void the 0.2 delay of last push to talk, and then release the push to talk, better to call it as remote voice end key; then remote radio can be used as push to talk directly. not related to dual watch button configuration.
        public static readonly KeyValuePair<string, Int32?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, Int32?>("REMOTE_VOICE_DEKEY", 140);
        //Button Configurations for Long Button Press - Ends
        public static readonly KeyValuePair<string, Int32?> TGPRVSERVONOFF = new KeyValuePair<string, Int32?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// Codes 141 and 143 are used, but 142 is not.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> QUCKTEXT = new KeyValuePair<string, Int32?>("QUCKTEXT", 143);
        /// <summary>
        /// This entry shares code 143 with QUCKTEXT, so only the Key text tells the two apart. A
        /// Dictionary keyed by Value and filled with Add would throw ArgumentException on the
        /// second of these two.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> MESSAGE = new KeyValuePair<string, Int32?>("MESSAGE", 143);
        public static readonly KeyValuePair<string, Int32?> REMTEMNTR = new KeyValuePair<string, Int32?>("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, Int32?> RADIOCHCK = new KeyValuePair<string, Int32?>("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, Int32?> RADIOENABLE = new KeyValuePair<string, Int32?>("RADIOENABLE", 146);
        /// <summary>
        /// RADIOENABLE (146), RADIODISABLED (147) and RADIOENABLEDISABLE (243, further down) are
        /// three distinct codes.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> RADIODISABLED = new KeyValuePair<string, Int32?>("RADIODISABLED", 147);
        public static readonly KeyValuePair<string, Int32?> UCL = new KeyValuePair<string, Int32?>("UCL", 148);
        public static readonly KeyValuePair<string, Int32?> ZONESCROLL = new KeyValuePair<string, Int32?>("ZONESCROLL", 149);
        /// <summary>
        /// ZONETOGGLE takes 155 although it sits between 149 and 151. Code 150 is unused, and 154
        /// and 156 are also not assigned anywhere in this class.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ZONETOGGLE = new KeyValuePair<string, Int32?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, Int32?> MANUALDIALPRVTE = new KeyValuePair<string, Int32?>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, Int32?> TOGGLEVOX = new KeyValuePair<string, Int32?>("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, Int32?> RADIOALIAS = new KeyValuePair<string, Int32?>("RADIOALIAS", 157);
        /// <summary>
        /// The six one-touch entries are consecutive, so slot n has code 159 + n. For example,
        /// ONETCHCALL4 = 159 + 4 = 163. Codes 158 and 159 are unused.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL1 = new KeyValuePair<string, Int32?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL2 = new KeyValuePair<string, Int32?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL3 = new KeyValuePair<string, Int32?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL4 = new KeyValuePair<string, Int32?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL5 = new KeyValuePair<string, Int32?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL6 = new KeyValuePair<string, Int32?>("ONETCHCALL6", 165);
        /// <summary>
        /// The six option-board entries follow the same pattern, with slot n at 166 + n.
        /// TGOPTBOARD3 = 166 + 3 = 169, and 166 itself is not used.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD1 = new KeyValuePair<string, Int32?>("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD2 = new KeyValuePair<string, Int32?>("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD3 = new KeyValuePair<string, Int32?>("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD4 = new KeyValuePair<string, Int32?>("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD5 = new KeyValuePair<string, Int32?>("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD6 = new KeyValuePair<string, Int32?>("TGOPTBOARD6", 172);
        /// <summary>
        /// Codes continue one apart from 173 up to TOGDAYNIGHTDISP at 182. TOGCALLFWDSTT then
        /// resumes at 184, leaving 183 unused.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SITELOCKONOFF = new KeyValuePair<string, Int32?>("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, Int32?> ROAMONOFF = new KeyValuePair<string, Int32?>("ROAMONOFF", 174);
        public static readonly KeyValuePair<string, Int32?> TGLRADIOACCSPK = new KeyValuePair<string, Int32?>("TGLRADIOACCSPK", 175);
        public static readonly KeyValuePair<string, Int32?> PERMMNTR = new KeyValuePair<string, Int32?>("PERMMNTR", 176);
        public static readonly KeyValuePair<string, Int32?> BLUTTHDISCTOG = new KeyValuePair<string, Int32?>("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, Int32?> BLUTTHCNN = new KeyValuePair<string, Int32?>("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, Int32?> BLUTTHDCNN = new KeyValuePair<string, Int32?>("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, Int32?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, Int32?>("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, Int32?> CHNANNCMNT = new KeyValuePair<string, Int32?>("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, Int32?> TOGDAYNIGHTDISP = new KeyValuePair<string, Int32?>("TOGDAYNIGHTDISP", 182);
        //Button Configurations for Long Button Press - Starts
        public static readonly KeyValuePair<string, Int32?> TOGCALLFWDSTT = new KeyValuePair<string, Int32?>("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, Int32?> TOGMIKEAGCONOFF = new KeyValuePair<string, Int32?>("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, Int32?> TOGVOXANNONOFF = new KeyValuePair<string, Int32?>("TOGVOXANNONOFF", 186);
        /// <summary>
        /// The three entries are consecutive, with button n at 188 + n. VIOBTN2 = 188 + 2 = 190.
        /// Codes 187 and 188 are not assigned.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> VIOBTN1 = new KeyValuePair<string, Int32?>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, Int32?> VIOBTN2 = new KeyValuePair<string, Int32?>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, Int32?> VIOBTN3 = new KeyValuePair<string, Int32?>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, Int32?> BATTINDICATOR = new KeyValuePair<string, Int32?>("BATTINDICATOR", 192);
        public static readonly KeyValuePair<string, Int32?> TGALTTONEONOFF = new KeyValuePair<string, Int32?>("TGALTTONEONOFF", 193);
        public static readonly KeyValuePair<string, Int32?> STATUSLST = new KeyValuePair<string, Int32?>("STATUSLST", 194);
        public static readonly KeyValuePair<string, Int32?> CALLLOGACC = new KeyValuePair<string, Int32?>("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, Int32?> CALLALERT = new KeyValuePair<string, Int32?>("CALLALERT", 196);
        public static readonly KeyValuePair<string, Int32?> IATOG = new KeyValuePair<string, Int32?>("IATOG", 197);
        public static readonly KeyValuePair<string, Int32?> PHONECALL = new KeyValuePair<string, Int32?>("PHONECALL", 198);
        /// <summary>
        /// This entry shares code 197 with IATOG two lines above. A lookup by number returns
        /// whichever one the lookup code happens to keep, so compare Keys where the distinction
        /// matters.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> PHONE = new KeyValuePair<string, Int32?>("PHONE", 197);
        /// <summary>
        /// PHONEMANUALDIAL uses 153, which is far below its neighbours' 19x codes and fills the
        /// slot right after TOGGLEVOX at 152.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> PHONEMANUALDIAL = new KeyValuePair<string, Int32?>("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, Int32?> PHONEEXIT = new KeyValuePair<string, Int32?>("PHONEEXIT", 199);
        /// <summary>
        /// Code 200 is skipped. TOGGLETRANSMITINHIBITONOFF later uses a different code, 228, so the
        /// two are not interchangeable.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TXINHIBIT = new KeyValuePair<string, Int32?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, Int32?> BRIGHTNESS = new KeyValuePair<string, Int32?>("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, Int32?> GPSONOFF = new KeyValuePair<string, Int32?>("GPSONOFF", 203);
        /// <summary>
        /// Unlike most entries, these Keys contain underscores. They still match the field names
        /// exactly, so string comparisons must use the full underscored text.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BTN_PRESS_FUNC_ACTION_LIST = new KeyValuePair<string, Int32?>("BTN_PRESS_FUNC_ACTION_LIST", 204);
        public static readonly KeyValuePair<string, Int32?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, Int32?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        /// <summary>
        /// NOTIFICATIONS (209) is declared before 206, 207 and 208. TGLDYNAMICDISTORTIONCONTROL
        /// (213) is also declared before 210 to 212, so field order gives no reliable numeric
        /// ranking.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> NOTIFICATIONS = new KeyValuePair<string, Int32?>("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, Int32?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, Int32?>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, Int32?> DISPSITEALIAS = new KeyValuePair<string, Int32?>("DISPSITEALIAS", 207);
        public static readonly KeyValuePair<string, Int32?> RINGTONESTYLE = new KeyValuePair<string, Int32?>("RINGTONESTYLE", 208);
        public static readonly KeyValuePair<string, Int32?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, Int32?>("TGLDYNAMICDISTORTIONCONTROL", 213);
        public static readonly KeyValuePair<string, Int32?> MANDOWN = new KeyValuePair<string, Int32?>("MANDOWN", 210);
        public static readonly KeyValuePair<string, Int32?> TGLSCRAMLING = new KeyValuePair<string, Int32?>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, Int32?> TOGSCMBLCODE = new KeyValuePair<string, Int32?>("TOGSCMBLCODE", 212);
        public static readonly KeyValuePair<string, Int32?> FLEXIBLERXLIST = new KeyValuePair<string, Int32?>("FLEXIBLERXLIST", 214);
        public static readonly KeyValuePair<string, Int32?> CP_BATTERY_SELECTION = new KeyValuePair<string, Int32?>("CP_BATTERY_SELECTION", 215);//Feature 30
        public static readonly KeyValuePair<string, Int32?> REPLAYTTSMSG = new KeyValuePair<string, Int32?>("REPLAYTTSMSG", 216);
        /// <summary>
        /// Code 218 lies between CANCEL (217) and TOGEXTERNALAUDIO (219) but is not used by any
        /// field here.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CANCEL = new KeyValuePair<string, Int32?>("CANCEL", 217);
        public static readonly KeyValuePair<string, Int32?> TOGEXTERNALAUDIO = new KeyValuePair<string, Int32?>("TOGEXTERNALAUDIO", 219);
        public static readonly KeyValuePair<string, Int32?> TOGTRILLENHANCE = new KeyValuePair<string, Int32?>("TOGTRILLENHANCE", 220);
        /// <summary>
        /// CONFIRM takes 221. The codes 222 to 230 are spread across the class, for example 222 and
        /// 223 near the top and 230 on the muted entry. Scan the whole class before choosing a new
        /// number.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CONFIRM = new KeyValuePair<string, Int32?>("CONFIRM", 221);
        //13.1 release features
        public static readonly KeyValuePair<string, Int32?> TOGGLEWIFIONOFF = new KeyValuePair<string, Int32?>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, Int32?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, Int32?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, Int32?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, Int32?>("TOGGLEVIBRATESTRENGTH", 226);
        public static readonly KeyValuePair<string, Int32?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLETRANSMITINHIBITONOFF", 228);
        /// <summary>
        /// REKEY takes 229. Code 231 is unused, and 232 is on the entry below.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> REKEY = new KeyValuePair<string, Int32?>("REKEY", 229);
        //Button Configurations for Long Button Press - Ends
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Int32?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// From RECENTCALLS at 241 through BROADBANDPTT at 252 the codes are consecutive, and 239
        /// is left unused. The 234 to 236 gap above is also unassigned here.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> RECENTCALLS = new KeyValuePair<string, Int32?>("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, Int32?> CURRENTSITEINFO = new KeyValuePair<string, Int32?>("CURRENTSITEINFO", 242);
        /// <summary>
        /// This is a separate code from the individual enable and disable entries at 146 and 147,
        /// so all three must be handled on their own.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> RADIOENABLEDISABLE = new KeyValuePair<string, Int32?>("RADIOENABLEDISABLE", 243);
        public static readonly KeyValuePair<string, Int32?> CHANNELKNOB = new KeyValuePair<string, Int32?>("CHANNELKNOB", 244);
        public static readonly KeyValuePair<string, Int32?> KEYBOARDWEDGEBARCODESCAN = new KeyValuePair<string, Int32?>("KEYBOARDWEDGEBARCODESCAN", 245);
        public static readonly KeyValuePair<string, Int32?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, Int32?>("PLAYLATESTNEXTAUDIO", 246);
        public static readonly KeyValuePair<string, Int32?> PLAYALLAUDIOS = new KeyValuePair<string, Int32?>("PLAYALLAUDIOS", 247);
        public static readonly KeyValuePair<string, Int32?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, Int32?>("TIMEANDDATEANNOUNCEMENT", 248);
        public static readonly KeyValuePair<string, Int32?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, Int32?>("TOGGLEDAYLIGHTSAVING", 249);
        public static readonly KeyValuePair<string, Int32?> AUTONETWORK = new KeyValuePair<string, Int32?>("AUTONETWORK", 250);
        public static readonly KeyValuePair<string, Int32?> BROADBANDNETWORK = new KeyValuePair<string, Int32?>("BROADBANDNETWORK", 251);
        /// <summary>
        /// At 252 (0xFC), this is the highest code below the next group. All codes up to here fit
        /// in one unsigned byte, whose maximum is 255.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BROADBANDPTT = new KeyValuePair<string, Int32?>("BROADBANDPTT", 252);
        
        // Media 6 3.0
        public static readonly KeyValuePair<string, Int32?> BARCODESCANNING = new KeyValuePair<string, Int32?>("BARCODESCANNING", 4096);
        /// <summary>
        /// This group starts at 4096, which is 0x1000 or 2 to the power 12. These codes do not fit
        /// in a byte, so any code path that narrows a Value to 8 bits cannot carry them.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> APPBROWSER = new KeyValuePair<string, Int32?>("APPBROWSER", 4097);
        public static readonly KeyValuePair<string, Int32?> STILLIMAGECAMERA = new KeyValuePair<string, Int32?>("STILLIMAGECAMERA", 4098);
        public static readonly KeyValuePair<string, Int32?> VIDEOCAMERA = new KeyValuePair<string, Int32?>("VIDEOCAMERA", 4099);
        public static readonly KeyValuePair<string, Int32?> WORKTICKETING = new KeyValuePair<string, Int32?>("WORKTICKETING", 4100);
        /// <summary>
        /// This entry jumps from 4100 to 4105, leaving 4101 to 4104 unassigned in this class.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SENDTOANDROIDAPPLICATION = new KeyValuePair<string, Int32?>("SENDTOANDROIDAPPLICATION", 4105);
    }
}
