/*
 * Defines a fixed lookup of named codes, each a public static readonly pair whose Key is a text
 * name and whose Value is a nullable integer. Every pair's Key spells exactly the name of the
 * field holding it, so a code can be reached either through the field or by matching the string.
 * The class has no methods and no mutable state: the initializers run once before the class is
 * first used, and because KeyValuePair exposes read-only Key and Value, no entry can change
 * afterwards. Codes are not in declaration order and have gaps, and two numbers each appear under
 * two names.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Static holder of the entries, reached only through the type name; each field is a static
    /// readonly struct, so callers cannot reassign it, and reading one hands back a copy of the
    /// pair.
    /// </summary>
    [Serializable]
    public static class CBP_F1BTNSHORT_Lov
    {
        /// <summary>
        /// Declaration order does not follow the codes: this 238 comes before 237 and 233, and the
        /// lowest codes, from 128 on, come later, so any ordering must be done on Value rather than
        /// on field position.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new("WAVERADIOTOGGLE", 238);

        /// <summary>
        /// The number is written as a plain int and converted implicitly to int?, so HasValue is
        /// true here and in every other entry of the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new("TOGGLECALLPRIORITYLEVEL", 237);
        /// <summary>
        /// 233 leaves 234 through 236 unused. Before adding a code, search the whole class, because
        /// matching by number cannot tell apart the pairs that share 143 or 197.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new("WAVECHANNELLIST", 233);

        /// <summary>
        /// Home Channel Reminder Silenced
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new("HOMECHANNELREMINDERSILENCED", 222);

        /// <summary>
        /// Home Channel Reset
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new("HOMECHANNELRESET", 223);

        /// <summary>
        /// 227 falls between HOMECHANNELRESET's 223 and the Wi-Fi group's 224 to 228, which is
        /// declared much lower down, so the codes 222 through 228 are split between two places in
        /// the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new("INDOORLOCATIONONOFF", 227);

        /// <summary>
        /// OriginalReleaseVer comes from BL.Constructor.Interface, which is what the third using
        /// directive is for; it attaches a release string to this field that code inspecting the
        /// field's attributes can read.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new("TOGGLEMUTEONOFF", 230);

        /// <summary>
        /// Replay TTS msg
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new("REPLAYTTSMSG", 216);

        /// <summary>
        /// TogExternal Audio
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new("TOGEXTERNALAUDIO", 219);
        /// <summary>
        /// TogTrill Enhance
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new("TOGTRILLENHANCE", 220);

        /// <summary>
        /// Confirm 
        /// </summary>
        public static readonly KeyValuePair<string, int?> CONFIRM = new("CONFIRM", 221);


        /// <summary>
        /// TgLBckLghtOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new("TGLBCKLGHTONOFF", 128);

        /// <summary>
        /// TgLMntrOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new("TGLMNTRONOFF", 129);

        /// <summary>
        /// TgLRptrTlkArd
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new("TGLRPTRTLKARD", 130);

        /// <summary>
        /// TgLScanOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new("TGLSCANONOFF", 131);

        /// <summary>
        /// NuisanceDel
        /// </summary>
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new("NUISANCEDEL", 133);

        /// <summary>
        /// KYPDLOCK
        /// </summary>
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new("KYPDLOCK", 134);

        /// <summary>
        /// UNASSIGNED
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new("UNASSIGNED", 135);

        /// <summary>
        /// TgLTghtNormSqlch
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new("TGLTGHTNORMSQLCH", 138);

        /// <summary>
        /// RemoteVoiceDekey
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new("REMOTE_VOICE_DEKEY", 140);

        /// <summary>
        /// TgPrvServOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new("TGPRVSERVONOFF", 141);

        /// <summary>
        /// QuckText
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new("QUCKTEXT", 143);

        /// <summary>
        /// RemTemtr
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new("REMTEMNTR", 144);

        /// <summary>
        /// RadioChk
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new("RADIOCHCK", 145);

        /// <summary>
        /// RadioEnable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new("RADIOENABLE", 146);

        /// <summary>
        /// RadioDisable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new("RADIODISABLED", 147);

        /// <summary>
        /// UCL
        /// </summary>
        public static readonly KeyValuePair<string, int?> UCL = new("UCL", 148);

        /// <summary>
        /// ZoneScroll
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new("ZONESCROLL", 149);

        /// <summary>
        /// ManualDialPrvte
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new("MANUALDIALPRVTE", 151);

        /// <summary>
        /// RadioAlias
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new("RADIOALIAS", 157);

        /// <summary>
        /// OneTchCall1
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new("ONETCHCALL1", 160);

        /// <summary>
        /// OneTchCall2
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new("ONETCHCALL2", 161);

        /// <summary>
        /// OneTchCall3
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new("ONETCHCALL3", 162);

        /// <summary>
        /// OneTchCall4
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new("ONETCHCALL4", 163);

        /// <summary>
        /// OneTchCall5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new("ONETCHCALL5", 164);

        /// <summary>
        /// OneTchCall6
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new("ONETCHCALL6", 165);

        /// <summary>
        /// TgOptBoard1
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new("TGOPTBOARD1", 167);

        /// <summary>
        /// TgOptBoard2
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new("TGOPTBOARD2", 168);

        /// <summary>
        /// TgOptBoard3
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new("TGOPTBOARD3", 169);

        /// <summary>
        /// TgOptBoard4
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new("TGOPTBOARD4", 170);

        /// <summary>
        /// TgOptBoard5
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new("TGOPTBOARD5", 171);

        /// <summary>
        /// TgOptBoard6
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new("TGOPTBOARD6", 172);

        /// <summary>
        /// TglRAdioAccSpk
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = new("TGLRADIOACCSPK", 175);

        /// <summary>
        /// VioBtn1
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new("VIOBTN1", 189);

        /// <summary>
        /// VioBtn2
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new("VIOBTN2", 190);

        /// <summary>
        /// VioBtn3
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new("VIOBTN3", 191);

        /// <summary>
        /// TgAltToneOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new("TGALTTONEONOFF", 193);

        /// <summary>
        /// Radio Vox
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new("TOGGLEVOX", 152);

        /// <summary>
        /// 173 and ROAMONOFF's 174 fill the gap between TGOPTBOARD6 at 172 and TGLRADIOACCSPK at
        /// 175, although they are declared apart from those entries.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new("SITELOCKONOFF", 173);

        /// <summary>
        /// 174 is consecutive with SITELOCKONOFF. No entry uses 176, so the run stops at 175 and
        /// resumes with BLUTTHDISCTOG at 177.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new("ROAMONOFF", 174);

        /// <summary>
        /// 198 pairs numerically with PHONEEXIT at 199 below; no entry uses 200.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONECALL = new("PHONECALL", 198);

        /// <summary>
        /// 153 sits between TOGGLEVOX at 152 and ZONETOGGLE at 155, and 154 is not used.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new("PHONEMANUALDIAL", 153);

        /// <summary>
        /// 206 and DISPSITEALIAS's 207 continue the run that reaches BTN_PRESS_FUNC_JOB_TICKETS at
        /// 205 and goes on with RINGTONESTYLE at 208.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new("DISPSITEALIAS", 207);

        /// <summary>
        /// TGLHILOWPWR
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new("TGLHILOWPWR", 132);
        /// <summary>
        /// 155 leaves both 154 and 156 unused; the nearest codes in use are PHONEMANUALDIAL at 153
        /// and RADIOALIAS at 157.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new("ZONETOGGLE", 155);
        /// <summary>
        /// 199 directly follows PHONECALL's 198, and 200 is skipped before TXINHIBIT at 201.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new("PHONEEXIT", 199);
        /// <summary>
        /// Value 143 equals QUCKTEXT's, so a lookup from number to name finds two candidates, and
        /// which one a search returns depends on how it walks the fields. Lookup by Key stays
        /// unique because the two strings differ.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new("MESSAGE", 143);

        /// <summary>
        /// BLUTTHHEADAUDSWCH
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new("BLUTTHHEADAUDSWCH", 180);

        /// <summary>
        /// ChnAnncmnt
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new("CHNANNCMNT", 181);
        /// <summary>
        /// TogDayNightDisp
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new("TOGDAYNIGHTDISP", 182);

        /// <summary>
        /// TOG_MIKE_AGC_ON_OFF
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new("TOGMIKEAGCONOFF", 185);

        /// <summary>
        /// TOG_VOX_ANN_ON_OFF
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new("TOGVOXANNONOFF", 186);
        /// <summary>
        /// 195 and CALLALERT's 196 fall between STATUSLST at 194 and 197, the code shared by IATOG
        /// and PHONE.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new("CALLLOGACC", 195);
        /// <summary>
        /// With 196 taken here, the codes 192 through 199 are all in use, spread over several parts
        /// of the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLALERT = new("CALLALERT", 196);
        /// <summary>
        /// IATOG
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new("IATOG", 197);
        /// <summary>
        /// 202 sits between TXINHIBIT at 201 and GPSONOFF at 203, both declared further down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new("BRIGHTNESS", 202);
        /// <summary>
        /// BtnPressFuncActionList
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_ACTION_LIST = new("BTN_PRESS_FUNC_ACTION_LIST", 204);
        /// <summary>
        /// BtnPressFuncJobTickets
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        /// <summary>
        /// RingToneStyle
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new("RINGTONESTYLE", 208);
        /// <summary>
        /// Notifications
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new("NOTIFICATIONS", 209);
        /// <summary>
        /// FlexibleRxList
        /// </summary>
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new("FLEXIBLERXLIST", 214);

        /// <summary>
        /// Toggle Call Forward Status
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new("TOGCALLFWDSTT", 184);
        /// <summary>
        /// Status
        /// </summary>
        public static readonly KeyValuePair<string, int?> STATUSLST = new("STATUSLST", 194);
        /// <summary>
        /// Gps On Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> GPSONOFF = new("GPSONOFF", 203);
        /// <summary>
        /// TGLDYNAMICDISTORTIONCONTROL
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new("TGLDYNAMICDISTORTIONCONTROL", 213);

        /// <summary>
        /// EmergencyOn
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new("EMERGENCYON", 136);

        /// <summary>
        /// EmergencyOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new("EMERGENCYOFF", 137);

        /// <summary>
        /// ManDown
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANDOWN = new("MANDOWN", 210);


        /// <summary>
        /// BLUTTHCNN
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new("BLUTTHCNN", 178);


        /// <summary>
        /// BLUTTHDCNN
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new("BLUTTHDCNN", 179);

        /// <summary>
        /// BattIndicator
        /// </summary>
        public static readonly KeyValuePair<string, int?> BATTINDICATOR = new("BATTINDICATOR", 192);

        /// <summary>
        /// BLUTTHDISCTOG
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new("BLUTTHDISCTOG", 177);

        /// <summary>
        /// TglScraming
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new("TGLSCRAMLING", 211);

        /// <summary>
        /// TOGSCMBLCODE
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new("TOGSCMBLCODE", 212);

        /// <summary>
        /// Phone
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new("PHONE", 197);

        /// <summary>
        /// TxInhibit
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new("TXINHIBIT", 201);

        /// <summary>
        /// Cancel
        /// </summary>
        public static readonly KeyValuePair<string, int?> CANCEL = new("CANCEL", 217);

        /// <summary>
        /// CPBatterySelection
        /// </summary>
        public static readonly KeyValuePair<string, int?> CP_BATTERY_SELECTION = new("CP_BATTERY_SELECTION", 215);

        /// <summary>
        /// 224, 225 and 226 run consecutively through these three declarations and, together with
        /// 222, 223, 227 and 228, fill the whole 222 to 228 range.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new("TOGGLEWIFIONOFF", 224);

        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new("WIFISTATUSANNOUNCEMENT", 225);

        public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new("TOGGLEVIBRATESTRENGTH", 226);

        /// <summary>
        /// 228 follows INDOORLOCATIONONOFF's 227; 229 is unused, and the next code, 230, belongs to
        /// TOGGLEMUTEONOFF.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new("TOGGLETRANSMITINHIBITONOFF", 228);

        /// <summary>
        /// Like TOGGLEMUTEONOFF, this entry carries OriginalReleaseVer, and these two are the only
        /// fields in the class that do. 232 follows 230, skipping 231.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new("TOGGLERESPONSEINHIBITONOFF", 232);

        /// <summary>
        /// 241 to 244 are consecutive across these four declarations. 239 and 240 are unused, so
        /// the run starts two numbers after WAVERADIOTOGGLE's 238.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new("CURRENTSITEINFO", 242);

        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new("RADIOENABLEDISABLE", 243);

        /// <summary>
        /// 244 closes the run; 245 is unused, and the next code is 246.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new("CHANNELKNOB", 244);

        /// <summary>
        /// 246 to 249 run consecutively through TOGGLEDAYLIGHTSAVING, and 249 is the highest code
        /// below the final block.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new("PLAYLATESTNEXTAUDIO", 246);

        public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = new("PLAYALLAUDIOS", 247);

        public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new("TIMEANDDATEANNOUNCEMENT", 248);

        public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new("TOGGLEDAYLIGHTSAVING", 249);

        /// <summary>
        /// The codes jump here from 249 to 4096 and then rise by one per entry up to 4100. These
        /// five are the only values above 255, so code that handles these pairs has to accept
        /// numbers beyond a single byte.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BARCODESCANNING = new("BARCODESCANNING", 4096);
        public static readonly KeyValuePair<string, int?> APPBROWSER = new("APPBROWSER", 4097);
        public static readonly KeyValuePair<string, int?> STILLIMAGECAMERA = new("STILLIMAGECAMERA", 4098);
        /// <summary>
        /// 4099 is the last of four consecutive codes starting at 4096.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIDEOCAMERA = new("VIDEOCAMERA", 4099);

        /// <summary>
        /// 4100 is the largest code in the class, so the next free number in this block is 4101.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WORKTICKETING = new("WORKTICKETING", 4100);
    }
}
