using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Static class containing the  CBP_S3BTNSHORT_Lov
    /// </summary>
    [Serializable]
    public static class CBP_S3BTNSHORT_Lov
    {
        /// <summary>
        /// Key-Value Pair to find the Property id for WAVE Radio Toggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);

        /// <summary>
        /// Key-Value Pair to find the Property id for Toggle call priority level
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);

        /// <summary>
        /// Key-Value Pair to find the Property id for WAVE Channel List
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);

        /// <summary>
        /// Key-Value Pair to find the Property id for HomeChannelReminderSilenced
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);

        /// <summary>
        /// Key-Value Pair to find the Property id for HomeChannelReset
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);

        /// <summary>
        /// Key-Value Pair to find the Property id for IndoorLocationOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);

        /// <summary>
        /// Key-Value Pair to find the Property id for ToggleMuteOnOff
        /// </summary>
        [OriginalReleaseVer(Version="R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgglBckLghtOnOff"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 0x80);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TglMntrOnOff"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 0x81);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TglRptrTlkArd"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 0x82);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TglScanOnOff"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 0x83);

        /// <summary>
        /// Key-Value Pair to find the Property id for "NuisanceDel"
        /// </summary>
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 0x85);

        /// <summary>
        /// Key-Value Pair to find the Property id for "KypdLock"
        /// </summary>
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 0x86);

        /// <summary>
        /// Key-Value Pair to find the Property id for "Unassigned"
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0x87);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgltghtNormSqlCh"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 0x8A);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RemoteVoiceDekey"
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 0x8C);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgPrvServOnOff"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 0x8D);

        /// <summary>
        /// Key-Value Pair to find the Property id for "QuckText"
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 0x8F);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RemTemNtr"
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 0x90);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RadioChck"
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 0x91);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RadioEnable"
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 0x92);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RadioDisabled"
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 0x93);

        /// <summary>
        /// Key-Value Pair to find the Property id for UCL
        /// </summary>
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 0x94);

        /// <summary>
        /// Key-Value Pair to find the Property id for ZoneScroll
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 0x95);

        /// <summary>
        /// Key-Value Pair to find the Property id for ManualDialPrvte
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 0x97);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RadioAlias"
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 0x9D);

        /// <summary>
        /// Key-Value Pair to find the Property id for "OneTchCall1"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 0xA0);

        /// <summary>
        /// Key-Value Pair to find the Property id for "OneTchCall2"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 0xA1);

        /// <summary>
        /// Key-Value Pair to find the Property id for "OneTchCall3"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 0xA2);

        /// <summary>
        /// Key-Value Pair to find the Property id for "OneTchCall4"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 0xA3);

        /// <summary>
        /// Key-Value Pair to find the Property id for "OneTchCall5"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 0xA4);

        /// <summary>
        /// Key-Value Pair to find the Property id for "OneTchCall6"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 0xA5);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgOptBoard1"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 0xA7);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgOptBoard2"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 0xA8);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgOptBoard3"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 0xA9);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgOptBoard4"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 0xAA);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgOptBoard5"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 0xAB);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TgOptBoard6"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 0xAC);

        /// <summary>
        /// Key-Value Pair to find the Property id for RadioAccessory
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = new KeyValuePair<string, int?>("TGLRADIOACCSPK",0xAF);

        /// <summary>
        /// Key-Value Pair to find the Property id for "VioBtn1"
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 0xBD);

        /// <summary>
        /// Key-Value Pair to find the Property id for "VioBtn2"
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 0xBE);

        /// <summary>
        /// Key-Value Pair to find the Property id for "VioBtn3"
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 0xBF);

        /// <summary>
        /// Key-Value Pair to find the Property id for TgAltToneOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 0xC1);

        /// <summary>
        /// Key-Value Pair to find the Property id for Vox
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 0x98);

        /// <summary>
        /// Key-Value Pair to find the Property id for "SiteLockOnOff"
        /// </summary>
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 0xAD);

        /// <summary>
        /// Key-Value Pair to find the Property id for "ROAMONOFF"
        /// </summary>
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 0xAE);

        /// <summary>
        /// Key-Value Pair to find the Property id for "PhoneCall"
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 0xC6);

        /// <summary>
        /// Key-Value Pair to find the Property id for  "PhoneManualDial"
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 0x99);

        /// <summary>
        /// Key-Value Pair to find the Property id for ToggleHowlingSuppressor
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 0xCE);

        /// <summary>
        /// Key-Value Pair to find the Property id for DispSiteAlias
        /// </summary>
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 0xCF);

        /// <summary>
        /// Key-Value Pair to find the Property id for TgHiLowPwr
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 0x84);

        /// <summary>
        /// Key-Value Pair to find the Property id for ZoneToggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 0x9B);

        /// <summary>
        /// Key-Value Pair to find the Property id for PhoneExit
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 0xC7);

        /// <summary>
        /// Key-Value Pair to find the Property id for "Message"
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 0x8F);

        /// <summary>
        /// Key-Value Pair to find the Property id for "BluTthHeadAudSwch"
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 0xB4);

        /// <summary>
        /// Key-Value Pair to find the Property id for "ChnAnnCmnt"
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 0xB5);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TogDayNightDisp"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 0xB6);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TogCallFwdStt"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 0xB8);

        /// <summary>
        /// Key-Value Pair to find the Property id for TogMikeAgcOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 0xB9);

        /// <summary>
        /// Key-Value Pair to find the Property id for TogVoxAnnOnOff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 0xBA);

        /// <summary>
        /// Key-Value Pair to find the Property id for "StatusLst"
        /// </summary>
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 0xC2);

        /// <summary>
        /// Key-Value Pair to find the Property id for "CallLogAcc"
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 0xC3);

        /// <summary>
        /// Key-Value Pair to find the Property id for "CallAlert"
        /// </summary>
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 0xC4);

        /// <summary>
        /// Key-Value Pair to find the Property id for "IATog"
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 0xC5);

        /// <summary>
        /// Key-Value Pair to find the Property id for "Brightness"
        /// </summary>
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 0xCA);

        /// <summary>
        /// Key-Value Pair to find the Property id for "GpsOnOff"
        /// </summary>
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 0xCB);

        /// <summary>
        /// Key-Value Pair to find the Property id for "Notifications"
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 0xD1);

        /// <summary>
        /// Key-Value Pair to find the Property id for TgLDynamicDistortionControl
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 0xD5);

        /// <summary>
        /// Key-Value Pair to find the Property id for BtnPressFuncJobTickets
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 0xCD);

        /// <summary>
        /// Key-Value Pair to find the Property id for "FlexibleRxList"
        /// </summary>
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 0xD6);

        /// <summary>
        /// Key-Value Pair to find the Property id for EmergencyOn
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);

        /// <summary>
        /// Key-Value Pair to find the Property id for EmergencyOff 
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);

        /// <summary>
        /// Key-Value Pair to find the Property id for BluTthCnn 
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);

        /// <summary>
        /// Key-Value Pair to find the Property id for BluTthDCnn 
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);

        /// <summary>
        /// Key-Value Pair to find the Property id for BattIndicator 
        /// </summary>
        public static readonly KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192);

        /// <summary>
        /// Key-Value Pair to find the Property id for BluTthDiscTog 
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);

        /// <summary>
        /// Key-Value Pair to find the Property id for ManDown 
        /// </summary>
        public static readonly KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);

        /// <summary>
        /// Key-Value Pair to find the Property id for TglScrambling 
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);

        /// <summary>
        /// Key-Value Pair to find the Property id for TogScmblCode 
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);

        /// <summary>
        /// Key-Value Pair to find the Property id for Phone 
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 0xC5);

        /// <summary>
        /// Key-Value Pair to find the Property id for TxInhibit 
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);

        /// <summary>
        /// Key-Value Pair to find the Property id for "Cancel"
        /// </summary>
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);

        /// <summary>
        /// Key-Value Pair to find the Property id for ReplayTtsMsg 
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TogExternalAudio" external audio toggle
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);

        /// <summary>
        /// Key-Value Pair to find the Property id for "TogTrillEnhance"
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);

        /// <summary>
        /// Key-Value Pair to find the Property id for "Confirm"
        /// </summary>
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);

        /// <summary>
        /// Key-Value Pair to find the Property id for "RingToneStyle"
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208);

        /// <summary>
        /// Key-Value Pair to find the Property id for toggle wifi on off
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);

        /// <summary>
        /// Key-Value Pair to find the Property id for wifi status announcement
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);

        /// <summary>
        /// Key-Value Pair to find the Property id for togglevibratestrength
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);

        /// <summary>
        /// Key-Value Pair to find the Property id for toggletransmitinhibitonoff
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);

        /// <summary>
        /// Key-Value Pair to find the Property id for toggleresponseinhibitonoff
        /// </summary>
        [OriginalReleaseVer(Version="R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);

        /// <summary>
        /// Key-Value Pair to find the Property id for RecentCalls
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);

        /// <summary>
        /// Key-Value Pair to find the Property id for CurrentSiteInfo
        /// </summary>
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);

        /// <summary>
        /// Key-Value Pair to find the Property id for RadioEnableDisable
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);

        /// <summary>
        /// Key-Value Pair to find the Property id for ChannelKnob
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);

        /// <summary>
        /// Key-Value Pair to find the Property id for KeyboardWedgeBarcodeScan
        /// </summary>
        public static readonly KeyValuePair<string, int?> KEYBOARDWEDGEBARCODESCAN = new KeyValuePair<string, int?>("KEYBOARDWEDGEBARCODESCAN", 245);

        /// <summary>
        /// Key-Value Pair to find the Property id for BtnPressFuncActionList
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_ACTION_LIST = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_ACTION_LIST", 204);

        /// <summary>
        /// Key-Value Pair to find the Property id for PlayLatestNextAudio
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, int?>("PLAYLATESTNEXTAUDIO", 246);

        /// <summary>
        /// Key-Value Pair to find the Property id for PlayAllAudios
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = new KeyValuePair<string, int?>("PLAYALLAUDIOS", 247);

        /// <summary>
        /// Key-Value Pair to find the Property id for TimeAndDateAnnouncement
        /// </summary>
        public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, int?>("TIMEANDDATEANNOUNCEMENT", 248);

        /// <summary>
        /// Key-Value Pair to find the Property id for ToggleDaylightSaving
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, int?>("TOGGLEDAYLIGHTSAVING", 249);

        /// <summary>
        /// Key-Value Pair to find the Property id for AutoNetwork
        /// </summary>
        public static readonly KeyValuePair<string, int?> AUTONETWORK = new KeyValuePair<string, int?>("AUTONETWORK", 250);

        /// <summary>
        /// Key-Value Pair to find the Property id for BroadbandNetwork
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDNETWORK = new KeyValuePair<string, int?>("BROADBANDNETWORK", 251);

        /// <summary>
        /// Key-Value Pair to find the Property id for BroadbandPTT
        /// </summary>
        public static readonly KeyValuePair<string, int?> BROADBANDPTT = new KeyValuePair<string, int?>("BROADBANDPTT", 252);

        /// <summary>
        /// Key-Value Pair to find the Property id for BarcodeScanning
        /// </summary>
        public static readonly KeyValuePair<string, int?> BARCODESCANNING = new KeyValuePair<string, int?>("BARCODESCANNING", 0x1000);

        /// <summary>
        /// Key-Value Pair to find the Property id for AppBrowser
        /// </summary>
        public static readonly KeyValuePair<string, int?> APPBROWSER = new KeyValuePair<string, int?>("APPBROWSER", 0x1001);

        /// <summary>
        /// Key-Value Pair to find the Property id for StillImageCamera
        /// </summary>
        public static readonly KeyValuePair<string, int?> STILLIMAGECAMERA = new KeyValuePair<string, int?>("STILLIMAGECAMERA", 0x1002);

        /// <summary>
        /// Key-Value Pair to find the Property id for VideoCamera
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIDEOCAMERA = new KeyValuePair<string, int?>("VIDEOCAMERA", 0x1003);

        /// <summary>
        /// Key-Value Pair to find the Property id for WorkTicketing
        /// </summary>
        public static readonly KeyValuePair<string, int?> WORKTICKETING = new KeyValuePair<string, int?>("WORKTICKETING", 0x1004);

        /// <summary>
        /// Key-Value Pair to find the Property id for SendToAndroidApplication
        /// </summary>
        public static readonly KeyValuePair<string, int?> SENDTOANDROIDAPPLICATION = new KeyValuePair<string, int?>("SENDTOANDROIDAPPLICATION", 0x1007);
    }
}
