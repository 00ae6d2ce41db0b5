using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Accessory front right button long press function Look-up Value
    /// </summary>
    [Serializable]
    public static class CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION_Lov
    {
        /// <summary>
        /// Voice control activation
        /// </summary>
        public static readonly KeyValuePair<string, int?> VOICECONTROLACTIVATION = new KeyValuePair<string, int?>("VOICECONTROLACTIVATION", 240);
        /// <summary>
        /// Wave Radio
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);
        /// <summary>
        /// Toggle call priority level
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);
        /// <summary>
        /// Wave channel list
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);
        /// <summary>
        /// Silence reminder home channel
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);
        /// <summary>
        /// Reset home channel
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);
        /// <summary>
        /// Indoor Location
        /// </summary>
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// Toggle do not disturb function
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);
        /// <summary>
        /// Replay TTS Messages
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);
        /// <summary>
        /// Toggle external audio
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);
        /// <summary>
        /// Toggle trill enhance
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);
        /// <summary>
        /// Confirm
        /// </summary>
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);
        /// <summary>
        /// Toggle backlight on or off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        /// <summary>
        /// Toggle monitor on or off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 129);
        /// <summary>
        /// Toggle Remote Talk Around
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);
        /// <summary>
        /// Toggle Scan On or Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        /// <summary>
        /// Nuisance Delete
        /// </summary>
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>
        /// Keypad Lock
        /// </summary>
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        /// <summary>
        /// Unassigned
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// Toggle Tight/Normal Squelch
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);
        /// <summary>
        /// Remote Voice Dekey
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);
        /// <summary>
        /// Toggle privacy on or off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// Quick Text
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);
        /// <summary>
        /// Remote Monitor
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);
        /// <summary>
        /// Radio Check
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);
        /// <summary>
        /// Radio Enable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);
        /// <summary>
        /// Radio Disable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);
        /// <summary>
        /// U.C.L
        /// </summary>
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);
        /// <summary>
        /// Scroll Zone
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        /// <summary>
        /// Manual Dial Private
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);
        /// <summary>
        /// Radio Alias
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);
        /// <summary>
        /// One Touch Call 1
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        /// <summary>
        /// One Touch Call 2
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        /// <summary>
        /// One Touch Call 3
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        /// <summary>
        /// One Touch Call 4
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        /// <summary>
        /// One Touch Call 5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        /// <summary>
        /// One Touch Call 6
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        /// <summary>
        /// Optional Board 1
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);
        /// <summary>
        /// Optional Board 2
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);
        /// <summary>
        /// Optional Board 3
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);
        /// <summary>
        /// Optional Board 4
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);
        /// <summary>
        /// Optional Board 5
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);
        /// <summary>
        /// Optional Board 6
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);
        /// <summary>
        /// Permanent Monitor
        /// </summary>
        public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?>("PERMMNTR", 176);
        /// <summary>
        /// VIO 1
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);
        /// <summary>
        /// VIO 2
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);
        /// <summary>
        /// VIO 3
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);
        /// <summary>
        /// Toggle Alert Tone On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// Toggle VOX
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);
        /// <summary>
        /// Toggle Site Lock On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);
        /// <summary>
        /// Toggle Roam On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);
        /// <summary>
        /// Toggle Radio Accessory Speaker
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = new KeyValuePair<string, int?>("TGLRADIOACCSPK", 175);
        /// <summary>
        /// Phone Call
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);
        /// <summary>
        /// Phone Manual Dial
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);
        /// <summary>
        /// Toggle Howling Suppressor
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);
        /// <summary>
        /// Display site alias
        /// </summary>
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);
        /// <summary>
        /// Toggle Hi/Low Power
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        /// <summary>
        /// Zone Toggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        /// <summary>
        /// Phone Exit
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);
        /// <summary>
        /// Message
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);
        /// <summary>
        /// Switch Bluetooth Headset Audio
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);
        /// <summary>
        /// Start Channel Announcement
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);
        /// <summary>
        /// Toggle Day/Night Display
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);
        /// <summary>
        /// Toggle call forwarding status
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);
        /// <summary>
        /// Toggle Mike AGC On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);
        /// <summary>
        /// Toggle VOX/Announcement On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);
        /// <summary>
        /// Status List
        /// </summary>
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);
        /// <summary>
        /// Call Log Access
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);
        /// <summary>
        /// Call Alert
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);
        /// <summary>
        /// Intercept Access
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);
        /// <summary>
        /// Brightness
        /// </summary>
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);
        /// <summary>
        /// Toogle GPS
        /// </summary>
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);
        /// <summary>
        /// Button Function Job Tickets
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        /// <summary>
        /// Notifications
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);
        /// <summary>
        /// Toggle Dynamic Distortion Control
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);
        /// <summary>
        /// Flexible Rx List
        /// </summary>
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);
        /// <summary>
        /// Set Emergency On
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        /// <summary>
        /// Set Emergency Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        /// <summary>
        /// Bluetooth Connect
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);
        /// <summary>
        /// Bluetooth Disconnect
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);
        /// <summary>
        /// Battery indicator
        /// </summary>
        public static readonly KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192);
        /// <summary>
        /// Toggle Bluetooth device Disconnection
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);
        /// <summary>
        /// Man Down
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);
        /// <summary>
        /// Toggle Scrambling
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);
        /// <summary>
        /// Toggle Scrambling Code
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// START PHONE 
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        /// <summary>
        /// Toggle Tx Inhibit
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        /// <summary>
        /// Cancel
        /// </summary>
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);
        /// <summary>
        /// Ringtone Style
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208);
        /// <summary>
        /// Toggle Wi-Fi ON/OFF
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);
        /// <summary>
        /// Wi-Fi Status Announcement
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
        /// <summary>
        /// Toggle vibrate strength. The key text matches the field name, as every entry here does,
        /// and 226 sits between the Wi-Fi status announcement (225) and indoor location (227)
        /// codes. Codes are not unique in this class: MESSAGE and QUCKTEXT both use 143, and PHONE
        /// and IATOG both use 197, so finding a key from a stored code can match more than one
        /// entry. Every other button code here is between 128 and 252 and fits in one byte, while
        /// the application entries start at 4096 (0x1000) and need wider storage.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);
        /// <summary>
        /// Toggle Tx Inhibit
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        /// <summary>
        /// Rekey
        /// </summary>
        public static readonly KeyValuePair<string, int?> REKEY = new KeyValuePair<string, int?>("REKEY", 229);
        /// <summary>
        /// Toggle Rx Inhibit ON/OFF.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// Recent Calls
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);
        /// <summary>
        /// Play Current Site Information
        /// </summary>
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);
        /// <summary>
        /// Radio Enable/Disable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);
        /// <summary>
        /// Channel Knob
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
        /// <summary>
        /// Play Latest/Next Available Audio
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, int?>("PLAYLATESTNEXTAUDIO", 246);
        /// <summary>
        /// Play All Audios
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = new KeyValuePair<string, int?>("PLAYALLAUDIOS", 247);
        /// <summary>
        /// Time and Date Announcement
        /// </summary>
        public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, int?>("TIMEANDDATEANNOUNCEMENT", 248);
        /// <summary>
        /// Toggle Daylight Saving ON/OFF
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, int?>("TOGGLEDAYLIGHTSAVING", 249);
        /// <summary>
        /// Auto Network Logon
        /// </summary>
        public static readonly KeyValuePair<string, int?> AUTONETWORK = new KeyValuePair<string, int?>("AUTONETWORK", 250);
        /// <summary>
        /// Broadband Network Audio
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDNETWORK = new KeyValuePair<string, int?>("BROADBANDNETWORK", 251);
        /// <summary>
        /// Broadband PTT
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDPTT = new KeyValuePair<string, int?>("BROADBANDPTT", 252);

        /// <summary>
        /// Barcode Scanning
        /// </summary>
        public static readonly KeyValuePair<string, int?> BARCODESCANNING = new KeyValuePair<string, int?>("BARCODESCANNING", 4096);
        /// <summary>
        /// Browser
        /// </summary>
        public static readonly KeyValuePair<string, int?> APPBROWSER = new KeyValuePair<string, int?>("APPBROWSER", 4097);
        /// <summary>
        /// Still Image Camera
        /// </summary>
        public static readonly KeyValuePair<string, int?> STILLIMAGECAMERA = new KeyValuePair<string, int?>("STILLIMAGECAMERA", 4098);
        /// <summary>
        /// Video Camera
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIDEOCAMERA = new KeyValuePair<string, int?>("VIDEOCAMERA", 4099);
        /// <summary>
        /// Work Ticketing
        /// </summary>
        public static readonly KeyValuePair<string, int?> WORKTICKETING = new KeyValuePair<string, int?>("WORKTICKETING", 4100);
    }
}
