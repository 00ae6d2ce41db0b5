#if FteFeatureId_322_AV || OEMClient_ValbeRex || FteFeatureId_2402_EC || FteFeatureId_2400_RA
namespace TALVINOR.RadioFeatures.Consts
{
    using System.Collections.Generic;
    using BL.Constructor.Interface;

    /// <summary>
    /// List Of Value for PttButton HeadEvent S1
    /// </summary>
    [System.Serializable]
    public static class CBP_S1BTNSHORT_Lov
    {
        /// <summary>
        /// Wave Feature UID , WAVERADIOTOGGLE - Select (to toggle between LTE And LMR
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);

        /// <summary>
        /// Wave Feature UID Toggle Call Pricracy Level
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);
        
        /// <summary>
        /// Wave Feature UID , this parameter is used to define WaveChannelList
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);

        /// <summary>
        /// HomeChanelReminder Feature Silence Tone Uid 
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);

        /// <summary>
        /// HomeChanelReminder Feature Reset Defaut Tone Uid 
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);

        /// <summary>
        /// IOTA Indoor Location On/Off Toggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);
        
        /// <summary>
        /// Wave Feature UID 230 Toggle MUTE On/Off
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);

        /// <summary>
        /// Toggle Backlight On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);

        /// <summary>
        /// Toggle Monitor On/off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 129);

        /// <summary>
        /// Toggle Repeater / Talkaround
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);

        /// <summary>
        /// Toggle Scan-on/Scan-off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);

        /// <summary>
        /// Nuisance Channel Delete
        /// </summary>
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);

        /// <summary>
        /// Toggle Keypad Lock
        /// </summary>
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);

        /// <summary>
        /// UN-Assigned
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);

        /// <summary>
        /// Toggle Light/Normal Sqlch
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);

        /// <summary>
        /// Remote Voice Dekey
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);

        /// <summary>
        /// Server Toggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);

        /// <summary>
        /// Quick text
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
        /// UCL
        /// </summary>
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);

        /// <summary>
        /// Zone Scroll
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);

        /// <summary>
        /// Manuel Dialling(Private)
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);

        /// <summary>
        /// Toggle Vox
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);

        /// <summary>
        /// Phone-Call
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);
        
        /// <summary>
        /// Radio Alias
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);

        /// <summary>
        /// One-Touch-Calls-1
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);

        /// <summary>
        /// One-Touch-Calls-2
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);

        /// <summary>
        /// One-Touch-Calls-3
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);

        /// <summary>
        /// One-Touch-Calls-4
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);

        /// <summary>
        /// One-Touch-Calls-5
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);

        /// <summary>
        /// One-Touch-Calls-6
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);

        /// <summary>
        /// Toggle Option-Board-1
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);

        /// <summary>
        /// Toggle Option-Board-2
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);

        /// <summary>
        /// Toggle Option-Board-3
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);

        /// <summary>
        /// Toggle Option-Board-4
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);

        /// <summary>
        /// Toggle Option-Board-5
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);

        /// <summary>
        /// Toggle Option-Board-6
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);

        /// <summary>
        /// Toggle Site-Lock On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);

        /// <summary>
        /// Toggle Roam On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);

        /// <summary>
        /// Toggle Remote Radio Accessory Support 
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = new KeyValuePair<string, int?>("TGLRADIOACCSPK", 175);

        /// <summary>
        /// Two Voice Interfaces or Buttons 
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);

        /// <summary>
        /// Two Voice Interfaces or Buttons 
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);

        /// <summary>
        /// Two Voice Interfaces or Buttons 
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);

        /// <summary>
        /// Toggle Alert Tone On/Off and Soft Acknowledgment
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);

        /// <summary>
        /// Manual-Dialling(Phone)
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);

        /// <summary>
        /// Toogle HowlingSupressor
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);

        /// <summary>
        /// Display-Alias for Current Site
        /// </summary>
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);

        /// <summary>
        /// Hi/Low Power On/Off Switches the radio between High and Low power mode
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);

        /// <summary>
        /// Switch Zone
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);

        /// <summary>
        /// End the current phone call and exit the Phone feature.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);

        /// <summary>
        /// Message
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);

        /// <summary>
        /// Bluetooth-Headset
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);

        /// <summary>
        /// Toggle Announcement-Mode 
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);

        /// <summary>
        /// Toggle Day/Night-Mode Display
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);

        /// <summary>
        /// Toggle Call-Forwarding Status
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);

        /// <summary>
        /// Toggle Mic-Automatic Gain Control On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);

        /// <summary>
        /// Toggle Vox-Annouction-Mode On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);

        /// <summary>
        /// Status-List
        /// </summary>
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);

        /// <summary>
        /// Access-Call-Log
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);

        /// <summary>
        /// Toggle Call Alert On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);

        /// <summary>
        /// Toggle IA On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);

        /// <summary>
        /// Toggle Brightness
        /// </summary>
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);

        /// <summary>
        /// Toggle GPS On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);

        /// <summary>
        /// Notifications
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);

        /// <summary>
        /// Toggle Dynamic Distortion Control (DDC) On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);

        /// <summary>
        /// Button-Press-Function-Job-Tickets
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);

        /// <summary>
        /// Flexible Rx List
        /// </summary>
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);

        /// <summary>
        /// Emergency On
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);

        /// <summary>
        /// Emergency Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);

        #region Added For R2.3 S1Short
        /// <summary>
        /// Bluetooth Connection 
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);

        /// <summary>
        /// Bluetooth Disconnection
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);

        /// <summary>
        /// Battery Indicator
        /// </summary>
        public static readonly KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192);

        /// <summary>
        /// Bluetooth Disconnection Toggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);

        /// <summary>
        /// Man Down
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);

        /// <summary>
        /// Scrambeling
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);

        /// <summary>
        /// ScrambleCode
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);

        /// <summary>
        /// Phone
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);

        /// <summary>
        /// Txinhibit
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);

        /// <summary>
        /// Discard Message
        /// </summary>
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);

        /// <summary>
        /// Replay TTS Message
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);

        /// <summary>
        /// Toggle External Audio
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);

        /// <summary>
        /// Toggle Trill Enhance (Accessary) Noice Cancelling
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);

        /// <summary>
        /// Confirm
        /// </summary>
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);

        /// <summary>
        /// Btn-Press-Func-Togna-Action-List
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_TOGNA_ACTION_LIST = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_TOGNA_ACTION_LIST", 218);

        /// <summary>
        /// Toggle Ringtone Style
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208);

        #endregion Added For R2.3 S1Short

        #region Added For R2.4
        /// <summary>
        /// Toggle WIFI On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);

        /// <summary>
        /// Toggle WIFI Status Announcement On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);

        /// <summary>
        /// Toggle Vibrate Strength
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);

        /// <summary>
        /// Toggle TransmitInhibit On/Off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);

        /// <summary>
        /// Toggle CP Battery Selection
        /// </summary>
        public static readonly KeyValuePair<string, int?> CP_BATTERY_SELECTION = new KeyValuePair<string, int?>("CP_BATTERY_SELECTION", 215);

        #endregion Added For R2.4

        /// <summary>
        /// Toggle Response Inhibit On/Off
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        
        #region R2.8


        /// <summary>
        /// Recent Calls
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);

        /// <summary>
        /// Current Site Info
        /// </summary>
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);

        /// <summary>
        /// Radio Enable/Disable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);

        /// <summary>
        /// Channel Knob, used to Enable /disable channel knob 
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);

        /// <summary>
        /// Keyboard Wedgebarcode Scan
        /// </summary>
        public static readonly KeyValuePair<string, int?> KEYBOARDWEDGEBARCODESCAN = new KeyValuePair<string, int?>("KEYBOARDWEDGEBARCODESCAN", 245);

        /// <summary>
        /// BTN_PRESS_FUNC_ACTION_LIST
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_ACTION_LIST = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_ACTION_LIST", 204);

        /// <summary>
        /// PlayLatestNextAudio
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, int?>("PLAYLATESTNEXTAUDIO", 246);

        /// <summary>
        /// PlayAllAudios
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = new KeyValuePair<string, int?>("PLAYALLAUDIOS", 247);

        /// <summary>
        /// TimeAndDateAnnouncement
        /// </summary>
        public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, int?>("TIMEANDDATEANNOUNCEMENT", 248);

        /// <summary>
        /// ToggleDayLightSaving
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, int?>("TOGGLEDAYLIGHTSAVING", 249);

        /// <summary>
        /// AutoNetwork
        /// </summary>
        public static readonly KeyValuePair<string, int?> AUTONETWORK = new KeyValuePair<string, int?>("AUTONETWORK", 250);

        /// <summary>
        /// BroadbandNetwork
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDNETWORK = new KeyValuePair<string, int?>("BROADBANDNETWORK", 251);

        /// <summary>
        /// BroadbandPtt
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDPTT = new KeyValuePair<string, int?>("BROADBANDPTT", 252);

        #endregion R2.8

        #region R3.1

        /// <summary>
        /// Barcode Scanning
        /// </summary>
        public static readonly KeyValuePair<string, int?> BARCODESCANNING = new KeyValuePair<string, int?>("BARCODESCANNING", 4096); 

        /// <summary>
        /// App Browser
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

        /// <summary>
        /// Send to Android Application / Open With
        /// </summary>
        public static readonly KeyValuePair<string, int?> SENDTOANDROIDAPPLICATION = new KeyValuePair<string, int?>("SENDTOANDROIDAPPLICATION", 4101);
        #endregion
    }
}
#endif
