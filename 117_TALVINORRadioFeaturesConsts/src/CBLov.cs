/*
 * Holds fixed lists of named numeric codes, one static class per list: CBP_TOPBTNSHORT_Lov,
 * Zone_Lov, ZP_ZONETYPE_Lov and CP_PERSTYPE_Lov. Each entry is a public static readonly
 * KeyValuePair<string, int?>. Its key repeats the field's own name and its value carries the code.
 * The classes have no methods and no changing state, so callers read the fields directly and need
 * no set-up or call order. Codes within a list are not declared in numeric order, and three codes
 * are each shared by two entries, so only the key string is sure to single out one entry.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    #region CBP_TOPBTNSHORT_Lov

    /// <summary>
    /// Codes in this class run from 128 up to 252 and are grouped by the existing comments rather
    /// than by number. A new entry's code must be checked against the whole class, not just its
    /// neighbours; for example, EMERGENCYOFF at 137 is declared well below EMERGENCYON at 136.
    /// </summary>
    [Serializable]
    public static class CBP_TOPBTNSHORT_Lov
    {
        /// <summary>
        /// This top block holds codes from 222 to 238 in no fixed order: 238 and 237 come first,
        /// then 233, then 222, 223, 227 and finally 230. Its neighbours 224 to 226 and 228 are
        /// declared near the end of the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238); 
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237); 
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233); 
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222); 
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223); 
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227); 
        /// <summary>
        /// Only two fields in this file carry the OriginalReleaseVer attribute from
        /// BL.Constructor.Interface: this one and TOGGLERESPONSEINHIBITONOFF further down. The
        /// attribute changes neither the key nor the code.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);

        // Toggles
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128); // Toggle backlight btn on/off 
        /// <summary>
        /// The toggle block runs from 128 to 136 with no gap. It skips 137, which is declared
        /// further down, and resumes at 138.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 129); // Toggle monitor on/off
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130); // Toggle repeater talkaround
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131); // Toggle scan on/off
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132); // Toggle high/low power
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133); // nuisance delete
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134); // keypad lock
        /// <summary>
        /// UNASSIGNED is an ordinary code, 135, not a null or zero value. A check for a button with
        /// no function must therefore compare against this entry, not against a missing int? value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135); // unassigned
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136); // emergency on
        // 137 is "Emergency Off"
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138); //Toggle Tight/Normal Squelch
        /// <summary>
        /// Codes 139 and 142 are skipped between TGLTGHTNORMSQLCH and QUCKTEXT, and nothing else in
        /// the class uses them.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140); // Remote Voice De-Key
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141); // Toggle Private Service On/Off
        /// <summary>
        /// QUCKTEXT shares code 143 with MESSAGE further down. Given only the number 143, the two
        /// cannot be told apart, but their key strings differ.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143); // Quick text
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144); // Remote Monitor
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145); // Radio check
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146); // Radio Enable
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147); // Radio Disabled
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148); // ucl - User Controlled Levels
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149); // zone scroll
        /// <summary>
        /// MANUALDIALPRVTE takes 151 and has no trailing comment. Its nearest relative by number is
        /// PHONEMANUALDIAL at 153, declared further down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152); //Toggle VOX on/off
        /// <summary>
        /// ONETCHCALL1 to ONETCHCALL6 take 160 to 165 in step, so entry n has code 159 + n; for
        /// example, ONETCHCALL4 is 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160); // one touch call #1
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161); // one touch call #2
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162); // one touch call #3
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163); // one touch call #4
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164); // one touch call #5
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165); // one touch call #6


        // Turn Option Board On/Off
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167); // toggle Option Board #1 
        /// <summary>
        /// Together with TGOPTBOARD1 above, this run takes 167 to 172, so option board n has code
        /// 166 + n; for example, TGOPTBOARD5 is 166 + 5 = 171.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168); // toggle Option Board #2 
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169); // toggle Option Board #3
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170); // toggle Option Board #4 
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171); // toggle Option Board #5 
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172); // toggle Option Board #6

        /// <summary>
        /// VIOBTN1 to VIOBTN3 take 189 to 191. The next code, 192, is skipped here and belongs to
        /// BATTINDICATOR, declared much later, so TGALTTONEONOFF resumes at 193.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);

        // Sitelock and Roam On/Off
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173); // toggle sitelock on/off
        /// <summary>
        /// SITELOCKONOFF and ROAMONOFF continue directly after the option board run, at 173 and
        /// 174. TGLRADIOACCSPK takes the next code, 175.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174); // toggle roam on/off

        /// <summary>
        /// This entry fills the 137 gap between EMERGENCYON (136) and TGLTGHTNORMSQLCH (138) in the
        /// toggle block above, even though it is declared here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137); // emergency off

        /// <summary>
        /// PHONECALL at 198 and PHONEEXIT at 199 are consecutive codes but are declared apart.
        /// PHONE, further down, sits at 197.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198); // telephone interconnect
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157); // display radio alias

        // misc control functions
        public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = new KeyValuePair<string, int?>("TGLRADIOACCSPK", 175); // toggle accessible spk indicator

        /// <summary>
        /// PHONEMANUALDIAL at 153 sits between MANUALDIALPRVTE (151) and ZONETOGGLE (155) by
        /// number, although all three are declared in different places.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153); // phone manual dial

        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206); // toggle howling suppressor
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207); // display site alias


        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155); // change zone this uses the button labels of zones
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199); // PHONEEXIT
        /// <summary>
        /// This is the second entry with code 143; see QUCKTEXT above.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143); // MESSAGE

        // AVP settings 
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180); // toggle between headset and spk bth pairing state
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181); // whether the radio announces channel changes
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182); //Day Night Display setting

        /// <summary>
        /// Code 183 is not used anywhere in this class, and 184 is TOGCALLFWDSTT, declared in the
        /// SM1x block below. This line therefore continues at 185.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185); // toggle microphone AGC on/off
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186); // toggle voice experience announcement setting
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195); // call log accessibility mode
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196); // call alert /receipt acccessibility mode
        /// <summary>
        /// IATOG shares code 197 with PHONE further down. A lookup by number alone would match
        /// either entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197); // Trigger intelligent accessibility toggle



        /// <summary>
        /// BRIGHTNESS at 202 follows TXINHIBIT at 201, declared near the end, and comes before
        /// GPSONOFF at 203, also declared later.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202); // brightness
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_ACTION_LIST = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_ACTION_LIST", 204); // select button press action
		public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205); // select button press job tickets

        /// <summary>
        /// RINGTONESTYLE and NOTIFICATIONS take 208 and 209. They follow DISPSITEALIAS at 207 and
        /// come before MANDOWN at 210, declared further down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208); // Ringtone Style
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209); // Notifications

        /// <summary>
        /// FLEXIBLERXLIST at 214 comes right after TGLDYNAMICDISTORTIONCONTROL at 213, which is
        /// declared below. Code 215 is not used in this class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214); // List of flexible rx radio programing points within the current site config

        // SM1x
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184); // toggle call forwarding state
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194); // status list

        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203); // Turn gps on or off

        /// <summary>
        /// TGLDYNAMICDISTORTIONCONTROL has no trailing comment. Its code, 213, follows TOGSCMBLCODE
        /// at 212 declared a few lines down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);

        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178); // bluetooth connect details
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179); // bluetooth disconnect details
        public static readonly KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192); // Show the battery indicator

        /// <summary>
        /// BLUTTHDISCTOG at 177 and BLUTTHCNN and BLUTTHDCNN above it at 178 and 179 fill the range
        /// between TGLRADIOACCSPK (175) and BLUTTHHEADAUDSWCH (180). Code 176 is left unused.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177); // toggle bluetooth disconnect
        public static readonly KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// PHONE is the second entry with code 197; see IATOG above.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        /// <summary>
        /// CANCEL at 217 comes after REPLAYTTSMSG at 216 by number but is declared before it. Code
        /// 218 is skipped, and CONFIRM takes 221.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);
        /// <summary>
        /// TOGGLEWIFIONOFF to TOGGLEVIBRATESTRENGTH take 224 to 226. The gap at 227 is filled by
        /// INDOORLOCATIONONOFF at the top of the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);
        /// <summary>
        /// TOGGLETRANSMITINHIBITONOFF takes 228. Codes 229 and 231 are unused in this class, and
        /// TOGGLERESPONSEINHIBITONOFF takes 232.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);

        /// <summary>
        /// From RECENTCALLS on, codes run without a gap from 241 to 252, the highest in the class.
        /// Codes 239 and 240 just below are unused, and the first code above the run that is free
        /// in this class is 253.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);

        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);

        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
        public static readonly KeyValuePair<string, int?> KEYBOARDWEDGEBARCODESCAN = new KeyValuePair<string, int?>("KEYBOARDWEDGEBARCODESCAN", 245);

        public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, int?>("PLAYLATESTNEXTAUDIO", 246);
        public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = new KeyValuePair<string, int?>("PLAYALLAUDIOS", 247);

        public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, int?>("TIMEANDDATEANNOUNCEMENT", 248);
        public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, int?>("TOGGLEDAYLIGHTSAVING", 249);
        public static readonly KeyValuePair<string, int?> AUTONETWORK = new KeyValuePair<string, int?>("AUTONETWORK", 250);
        public static readonly KeyValuePair<string, int?> BROADBANDNETWORK = new KeyValuePair<string, int?>("BROADBANDNETWORK", 251);
        /// <summary>
        /// BROADBANDPTT holds the largest code, 252. Anything that sizes a table from these codes
        /// must cover at least 0 to 252.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDPTT = new KeyValuePair<string, int?>("BROADBANDPTT", 252);
    }

    #endregion
    # region Zone_Lov

    /// <summary>
    /// Zone_Lov has one entry, NONE, whose code is the set value 0 rather than null.
    /// </summary>
    [Serializable]
    public static class Zone_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    #endregion
    # region ZP_ZONETYPE_Lov

    /// <summary>
    /// The codes here are 0, 1 and 3, with 2 undefined. NORMAL is declared first but has code 1, so
    /// sorting these entries by code puts CHANNELPOOL (0) ahead of NORMAL and CBZONE last.
    /// </summary>
    [Serializable]
    public static class ZP_ZONETYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 1);
        public static readonly KeyValuePair<string, int?> CHANNELPOOL = new KeyValuePair<string, int?>("CHANNELPOOL", 0);
        public static readonly KeyValuePair<string, int?> CBZONE = new KeyValuePair<string, int?>("CBZONE", 3);
    }
    #endregion
    #region CP_PERSTYPE_Lov

    /// <summary>
    /// This list covers codes 0 to 10 with every number in that range used. One of them, 0, is
    /// shared by ANLGCONV and SELECT5.
    /// </summary>
    [Serializable]
    public static class CP_PERSTYPE_Lov
    {
        /// <summary>
        /// ANLGCONV has code 0, the same as SELECT5 below, so an int 0 read back cannot say which
        /// of the two was chosen.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ANLGCONV = new KeyValuePair<string, int?>("ANLGCONV", 0);
        public static readonly KeyValuePair<string, int?> DGTLCONV6PT25 = new KeyValuePair<string, int?>("DGTLCONV6PT25", 1);
        public static readonly KeyValuePair<string, int?> CAPPLUSSYSCONV = new KeyValuePair<string, int?>("CAPPLUSSYSCONV", 2);
        public static readonly KeyValuePair<string, int?> CAPPLUSVOICECONV = new KeyValuePair<string, int?>("CAPPLUSVOICECONV", 3);
        public static readonly KeyValuePair<string, int?> CAPPLUSDATACONV = new KeyValuePair<string, int?>("CAPPLUSDATACONV", 4);
        public static readonly KeyValuePair<string, int?> LINKEDCAPPLUSSYSCONV = new KeyValuePair<string, int?>("LINKEDCAPPLUSSYSCONV", 6);
        /// <summary>
        /// DMM takes 5, filling the gap between CAPPLUSDATACONV (4) and LINKEDCAPPLUSSYSCONV (6),
        /// which is declared just above it. Declaration order here is not numeric order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DMM = new KeyValuePair<string, int?>("DMM", 5);
        public static readonly KeyValuePair<string, int?> LINKEDCAPPLUSVOICECONV = new KeyValuePair<string, int?>("LINKEDCAPPLUSVOICECONV", 7);
        public static readonly KeyValuePair<string, int?> LINKEDCAPPLUSDATACONV = new KeyValuePair<string, int?>("LINKEDCAPPLUSDATACONV", 8);
        /// <summary>
        /// SELECT5 repeats code 0 from ANLGCONV. Only the key string tells the two entries apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELECT5 = new KeyValuePair<string, int?>("SELECT5", 0);
        public static readonly KeyValuePair<string, int?> DMR3TRUNKING = new KeyValuePair<string, int?>("DMR3TRUNKING", 9);
        /// <summary>
        /// WAVE holds 10, the highest code in this list. DMR3TRUNKING takes the preceding 9.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVE = new KeyValuePair<string, int?>("WAVE", 10);
    }
    #endregion
}
