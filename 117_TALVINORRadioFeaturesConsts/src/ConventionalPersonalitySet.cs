#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class ConventionalPersonalitySet
    {
        /// <summary>
        /// Each value is the key text that other code matches, so the string, not the member name,
        /// is what must stay fixed. Renaming a member breaks callers at compile time, while
        /// changing a value quietly switches every recompiled caller to a different key.
        /// </summary>
        public const string IsSelect5Channel = "CP_SELECT5CHAN";
        public const string ChannelType = "CP_PERSTYPE";
        public const string AutoScan = "CP_UTOSCANEN";
        public const string DPLTurn_OffCode = "CP_TOCEN";
        public const string RXOnly = "CP_RXONLYEN";
        /// <summary>
        /// RX key; its TX counterpart two members below reuses this name with its key text
        /// appended. The _MHz part exists only in the identifier: the key carries no unit, and
        /// nothing in this class converts or checks values.
        /// </summary>
        public const string RefFrequency_MHz = "CP_RXREFFREQ";
        public const string TPLCode = "CP_RXTPLCODE";
        /// <summary>
        /// Two keys would otherwise share the identifier RefFrequency_MHz, so this one appends its
        /// own key text to stay distinct; TPLCode_CP_TXTPLCODE follows the same rule for TPLCode.
        /// </summary>
        public const string RefFrequency_MHz_CP_TXREFFREQ = "CP_TXREFFREQ";
        public const string TPLCode_CP_TXTPLCODE = "CP_TXTPLCODE";
        public const string Repeater_TimeSlot = "CP_SLTASSGMNT";
        public const string AllowTalkaround = "CP_TALKAROUNDEN";
        public const string VOX = "CP_VOXSTATE";
        /// <summary>
        /// When a key has no friendlier identifier, the member is named after the key text itself,
        /// as here, so name and value are identical. Both naming styles are mixed throughout and
        /// carry no other meaning.
        /// </summary>
        public const string CP_ALLSYSCALLEN = "CP_ALLSYSCALLEN";
        public const string VoiceEmphasis = "CP_EMPHASEL";
        public const string Privacy = "CP_VOICEPRIVACYEN";
        public const string CP_SPKRSTATE = "CP_SPKRSTATE";
        public const string TOT_sec = "CP_TOT";
        public const string CP_TOTWRN = "CP_TOTWRN";
        public const string CP_AFCEN = "CP_AFCEN";
        public const string OptionBoard = "CP_OPBEN";
        public const string TPLReverseBurst = "CP_REVBURST";
        public const string CP_VOICELMT = "CP_VOICELMT";
        public const string CP_DATALMT = "CP_DATALMT";
        public const string CP_SQCHCONT = "CP_SQCHCONT";
        public const string CP_EMERALDREPEATERIDENTIFICATION = "CP_EMERALDREPEATERIDENTIFICATION";
        public const string CP_DIGITALORANALOGBSI = "CP_DIGITALORANALOGBSI";
        public const string PowerLevel = "CP_TXPWR";
        public const string CP_CHASSGNTYPE = "CP_CHASSGNTYPE";
        public const string CP_COMPSTATE = "CP_COMPSTATE";
        public const string PLforData = "CP_PLREQDATA";
        public const string CP_RXUNMUTE = "CP_RXUNMUTE";
        public const string RFAGC = "CP_ADVRFAGC";
        public const string CP_SYNCMODE = "CP_SYNCMODE";
        public const string CP_RXSIGTY = "CP_RXSIGTY";
        public const string ColorCode = "CP_COLORCODE";
        public const string CP_SCANREMCARSQCH = "CP_SCANREMCARSQCH";
        public const string SignalingSystem = "CP_TXSIGSYSIT";
        public const string EmergencySystem = "CP_EMSYSIT";
        public const string GroupList = "CP_TGLISTIT";
        /// <summary>
        /// Here the plain Frequency_MHz is the TX key and its suffixed twin is the RX key, the
        /// reverse of RefFrequency_MHz. Which member lacks the suffix says nothing about direction;
        /// read the value.
        /// </summary>
        public const string Frequency_MHz = "CP_TXFREQ";
        public const string Frequency_MHz_CP_RXFREQ = "CP_RXFREQ";
        public const string CP_TXDEV = "CP_TXDEV";
        public const string PhoneGateway = "CP_PHONEGWEN";
        public const string CP_PLDEV = "CP_PLDEV";
        public const string ChannelBandwidth_kHz = "CP_CHNLBWDTH";
        /// <summary>
        /// Four distinct members start with DPLCode_Octal: this TX key, its RX twin below, and the
        /// RX and TX keys ending in DPLCDINDEX further down. The DPLCD and DPLCDINDEX keys are
        /// separate strings.
        /// </summary>
        public const string DPLCode_Octal = "CP_TXTDPLCD";
        public const string DPLCode_Octal_CP_RXDPLCD = "CP_RXDPLCD";
        /// <summary>
        /// TX key, with its RX twin next. TPLSetting and TPLSetting_CP_TXTPLFREQINDEX further down
        /// hold keys ending in TPLFREQINDEX, which are different strings from these.
        /// </summary>
        public const string TPLFrequency_Hz = "CP_TXTTPLFREQ";
        public const string TPLFrequency_Hz_CP_RXTPLFREQ = "CP_RXTPLFREQ";
        /// <summary>
        /// Unlike the frequency and code pairs beside it, the plain DPLInvert is the RX key and the
        /// suffixed twin is the TX key.
        /// </summary>
        public const string DPLInvert = "CP_RXDPLINV";
        public const string DPLInvert_CP_TXDPLINV = "CP_TXDPLINV";
        public const string CP_USELD = "CP_USELD";
        /// <summary>
        /// The value is exactly CP_XSQCHTY, with neither RX nor TX after the prefix, while its
        /// suffixed twin holds CP_TXSQCHTY; referencing the members avoids retyping either string.
        /// </summary>
        public const string SquelchType = "CP_XSQCHTY";
        public const string SquelchType_CP_TXSQCHTY = "CP_TXSQCHTY";
        public const string ContactName = "CP_UKPPERS";
        public const string EmergencyAlarmAck = "CP_EMACKEN";
        public const string CP_EMACKALERTEN = "CP_EMACKALERTEN";
        public const string EmergencyAlarmIndication = "CP_EMALRMINDEN";
        public const string EmergencyCallIndication = "CP_EMCALINDEN";
        public const string ChannelName = "CP_CNVPERSALIAS";
        public const string UnmuteRule = "CP_UNMUTETYPE";
        public const string AdmitCriteria = "CP_TXINHXPLEN";
        public const string CP_BUSYLEDEN = "CP_BUSYLEDEN";
        /// <summary>
        /// RX twin of SignalingSystem, which holds the TX key CP_TXSIGSYSIT; SignalingSquelch on
        /// the next line is a third, separate key.
        /// </summary>
        public const string SignalingSystem_CP_RXSIGSYSIT = "CP_RXSIGSYSIT";
        public const string SignalingSquelch = "CP_RXSIGSQL";
        public const string TOTRekeyDelay_sec = "CP_TOTREKEYDELAY";
        /// <summary>
        /// This key text is the GPSRevert key with _Zone appended, so a lookup that matches on the
        /// prefix CP_GPSRVRTPERSIT would hit both. Only exact comparison keeps them apart.
        /// </summary>
        public const string CP_GPSRVRTPERSIT_Zone = "CP_GPSRVRTPERSIT_Zone";
        public const string GPSRevert = "CP_GPSRVRTPERSIT";
        public const string InCallCriteria = "CP_MYCALLADCRTR";
        public const string AllowInterruption = "CP_VOICECALLINT";
        public const string IPSiteConnect = "CP_MLTSTPSNLTIND";
        public const string PrivateCallConfirmed = "CP_PRVTCLSTPOP";
        /// <summary>
        /// MessagingDelay_ms and MessagingDelay differ in name only by the unit suffix, but their
        /// keys differ too: the second is this key with _RPTR appended. Choosing the wrong member
        /// addresses the other setting with no compile error.
        /// </summary>
        public const string MessagingDelay_ms = "CP_INTRPTMSGDLY";
        public const string MessagingDelay = "CP_INTRPTMSGDLY_RPTR";
        /// <summary>
        /// The Subs variant below is this key text plus _SUBS; as with the GPSRevert pair, exact
        /// matching is what tells them apart.
        /// </summary>
        public const string RSSIThreshold_dBm = "CP_MTSTFCCTP1RSSITHRSHD";
        public const string RSSIThresholdSubs_dBm = "CP_MTSTFCCTP1RSSITHRSHD_SUBS";
        /// <summary>
        /// Suffixed twin of IPSiteConnect, yet its key text shares nothing with CP_MLTSTPSNLTIND
        /// beyond the CP_MLTST start, so the two members name different settings.
        /// </summary>
        public const string IPSiteConnect_CP_MLTSTSLTEN = "CP_MLTSTSLTEN";
        /// <summary>
        /// Carries a key suffix although this class has no plain IFFilterType member, so a suffix
        /// alone does not mean a twin exists here.
        /// </summary>
        public const string IFFilterType_CP_IFFILTER = "CP_IFFILTER";
        public const string PrivacyAlias = "CP_ENHCPRVCYIT";
        public const string Scan_RoamList = "CP_SCNROAMLISTIT";
        public const string LoneWorker = "CP_LONEWORKEN";
        public const string OVCMDecodeEnable = "CP_OVCMDECODEENABLE";
        public const string OptionBoardTrunking = "CP_OBTRUNKMODE";
        public const string CompressedUDPDataHeader = "CP_TXCOMPUDPIPHEADEN";
        public const string DataCallConfirmed = "CP_DEVMEDFORINDDATACALL";
        public const string TXInterruptibleFrequencies = "CP_OPONTICH";
        public const string VoiceList = "CP_TRUNKCHANLISTIT";
        public const string DataList = "CP_DATAREVCHANLISTIT";
        public const string BeaconInterval_ms = "CP_CAPPLUSBEACONINTERVAL";
        public const string RestChannelAcquisitionTOT_min = "CP_LOSTAUDTONEINTERVAL";
        public const string AudioEnhancement = "CP_HCS";
        public const string CP_RDIPCSINHSTT = "CP_RDIPCSINHSTT";
        public const string Slot1ChannelID = "CP_CAPPLUSCHANNUMSLOT1";
        public const string Slot2ChannelID = "CP_CAPPLUSCHANNUMSLOT2";
        public const string PreferenceLevel = "CP_CAPPLUSPREFLEV";
        public const string SquelchLevel = "CP_SQUELCHLEVELSETTING";
        public const string WirelineMuteGPIOPin = "CP_WIRELINEMUTEGPIOINDEX";
        /// <summary>
        /// Slot1 and Slot2 are plain keys. Four later members named Slot1_ and Slot2_ hold other
        /// keys, as do Slot1ChannelID, Slot1WindowsSize and their Slot2 partners, so a shared name
        /// prefix does not mean a shared setting.
        /// </summary>
        public const string Slot1 = "CP_S1SCF";
        public const string Slot2 = "CP_S2SCF";
        public const string Squelch = "CP_SQUELCHPLUS";
        /// <summary>
        /// Its twin PhoneSystem_CP_ANSYSITEM further down is a separate key with different text.
        /// </summary>
        public const string PhoneSystem = "CP_PHONESYSIT";
        public const string WindowsSize = "CP_SCHGPSWDSZ";
        public const string Slot1WindowsSize = "CP_S1SCHGPSWDSZ";
        public const string Slot2WindowsSize = "CP_S2SCHGPSWDSZ";
        public const string Slot1_CP_S1SCHGPSSLTEN = "CP_S1SCHGPSSLTEN";
        public const string Slot2_CP_S2SCHGPSSLTEN = "CP_S2SCHGPSSLTEN";
        public const string Slot1_CP_S1SCHGPSPRWDRSV = "CP_S1SCHGPSPRWDRSV";
        public const string Slot2_CP_S2SCHGPSPRWDRSV = "CP_S2SCHGPSPRWDRSV";
        public const string EnhancedChannelAccess = "CP_TRTEN";
        public const string CP_S1SCHGPSSLBRDKTOT = "CP_S1SCHGPSSLBRDKTOT";
        public const string CP_S2SCHGPSSLBRDKTOT = "CP_S2SCHGPSSLBRDKTOT";
        public const string CP_S1SCHGPSDLCNT = "CP_S1SCHGPSDLCNT";
        public const string CP_S2SCHGPSDLCNT = "CP_S2SCHGPSDLCNT";
        public const string SystemControllerMode = "CP_SYSTEMCONTROLLERMODE";
        public const string WideArea = "CP_LCPRPTDRWACEN";
        public const string AutoRoam = "CP_LCPALATRM";
        public const string EnhancedGPS = "CP_SCHGPSEN";
        public const string NetworkApplicationInterfacePhone = "CP_NAIPHONEEN";
        public const string SiteList = "CP_LCPSTLSTIT";
        public const string RASAlias = "CP_RASDATAITEM";
        public const string ARS = "CP_ARSPLUS";
        public const string CP_LOIS = "CP_LOIS";
        public const string TOTType = "CP_CTOTTYPE";
        public const string DualCapacityDirectMode = "CP_625EDMEN";
        public const string ChannelInhibit = "CP_CNIHBTSLTN";
        public const string DecodeTelegrams = "CP_SEL5DECODEREN";
        public const string PTTKeyupMode = "CP_PTTKEYUPMODE";
        public const string Authorization = "CP_AUTHORISATION";
        public const string Sidetone = "CP_SIDETONE";
        public const string AutoResetDeauthorization = "CP_AUTORESETDEAUTHOR";
        public const string SquelchMode = "CP_SQUELCHMODE";
        public const string PTTKeyupEncode = "CP_PTTKEYUPTELITEM";
        public const string RepeaterAccessandRadioIDTelegram = "CP_REPEATERACCESSANDRADIOIDTEL";
        public const string RadioIDTelegram = "CP_RADIOIDTEL";
        public const string PTTDekeyEncode = "CP_PTTDEKEYTEL";
        /// <summary>
        /// Six keys, Call1 to Call6, in which the member's digit equals the digit in its key text;
        /// for example, Call4 holds CP_CALLBUTTON4KEYUPTEL.
        /// </summary>
        public const string Call1 = "CP_CALLBUTTON1KEYUPTEL";
        public const string Call2 = "CP_CALLBUTTON2KEYUPTEL";
        public const string Call3 = "CP_CALLBUTTON3KEYUPTEL";
        public const string Call4 = "CP_CALLBUTTON4KEYUPTEL";
        public const string Call5 = "CP_CALLBUTTON5KEYUPTEL";
        public const string Call6 = "CP_CALLBUTTON6KEYUPTEL";
        public const string DisconnectTelegram = "CP_DISCONTEL";
        public const string EncoderHoldTime_ms = "CP_ENCODEHOLDTIME";
        public const string AutoResetMode = "CP_AUTORESETMODE";
        public const string AdmitCriteriaNotAppliedinAutoResetMode = "CP_TXADMITCRIANOTAPPLYINAUTORESET";
        public const string PLOverride = "CP_PLOVERRIDE";
        public const string SignalingPre_emphasis_De_emphasis = "CP_SIGNALINGEMPHASIS";
        public const string RepeaterAccessID = "CP_RPTACID";
        public const string CumulativeTOTResetDuration_sec = "CP_CTOTRESETDURATION";
        public const string ARTS = "CP_ARTSMODETYPE";
        public const string ARTSInterval_sec = "CP_ARTSTXPRD";
        public const string VoiceAnnouncementFile = "CP_CVFNLITEM";
        public const string ScramblingEnable = "CP_ANALOGVOICESCRAMBLINGENABLE";
        public const string CP_OTAPHGHVLMDT = "CP_OTAPHGHVLMDT";
        public const string CP_OTAPIDCHNLSH = "CP_OTAPIDCHNLSH";
        public const string CP_OTAPARSMNTFG = "CP_OTAPARSMNTFG";
        public const string CP_OTAPFSTTRDWD = "CP_OTAPFSTTRDWD";
        public const string CP_OTAPTMDTIDCN = "CP_OTAPTMDTIDCN";
        public const string CP_OTAPLOWVLMCT = "CP_OTAPLOWVLMCT";
        public const string CP_OTAPHIGHVLMCT = "CP_OTAPHIGHVLMCT";
        public const string CP_SARQ_AT = "CP_SARQ_AT";
        public const string CP_SARQ_WT = "CP_SARQ_WT";
        public const string CSBKData = "CP_CSBKDATAENABLE";
        public const string TimingLeaderPreference = "CP_625EDMPRFLD";
        public const string CP_AESSTATUS = "CP_AESSTATUS";
        public const string MandownProfile = "CP_MANDOWNPROFILEITEM";
        public const string AESAlias = "CP_AESPRVCYIT";
        public const string CP_ALGSIGTY = "CP_ALGSIGTY";
        public const string CP_VOICETXMODE = "CP_VOICETXMODE";
        public const string CP_APTPWREN = "CP_APTPWREN";
        public const string CP_LATENTRFSTUNMUTE = "CP_LATENTRFSTUNMUTE";
        public const string QuickKeyOverride = "CP_TXINHQUKKOVRDEN";
        public const string CP_ANALOGFAUEN = "CP_ANALOGFAUEN";
        public const string PhoneInterconnect = "CP_TELEINTERSEL";
        public const string HotKeypad = "CP_HOTKEYPAD";
        public const string CP_HC = "CP_HC";
        public const string CP_DISHPF = "CP_DISHPF";
        public const string PhoneSystem_CP_ANSYSITEM = "CP_ANSYSITEM";
        /// <summary>
        /// Many keys from here on come as TYPE and ID pairs with the same stem, such as
        /// CP_DIGSYSITEMTYPE and CP_DIGSYSITEMID. Each half is its own constant, and nothing in
        /// this class links them.
        /// </summary>
        public const string CP_DIGSYSITEMTYPE = "CP_DIGSYSITEMTYPE";
        public const string CP_DIGSYSITEMID = "CP_DIGSYSITEMID";
        public const string CP_CPCOLITEM = "CP_CPCOLITEM";
        public const string CP_ASTROTGLSTITEMTYPE = "CP_ASTROTGLSTITEMTYPE";
        public const string CP_ASTROTGLSTITEMID = "CP_ASTROTGLSTITEMID";
        public const string CP_ASTROTGTXTLSTITEMTYPE = "CP_ASTROTGTXTLSTITEMTYPE";
        public const string CP_ASTROTGTXTLSTITEMID = "CP_ASTROTGTXTLSTITEMID";
        public const string CP_SINGLETONESYSITEMTYPE = "CP_SINGLETONESYSITEMTYPE";
        public const string CP_SINGLETONESYSITEMID = "CP_SINGLETONESYSITEMID";
        public const string CP_ANHOTITEMTYPE = "CP_ANHOTITEMTYPE";
        public const string CP_ANHOTITEMID = "CP_ANHOTITEMID";
        public const string CP_DIGHOTLSTITEMTYPE = "CP_DIGHOTLSTITEMTYPE";
        public const string CP_DIGHOTLSTITEMID = "CP_DIGHOTLSTITEMID";
        public const string CP_SECKMFPLITEMTYPE = "CP_SECKMFPLITEMTYPE";
        public const string CP_SECKMFPLITEMID = "CP_SECKMFPLITEMID";
        public const string CP_XLDELAYFOLKID = "CP_XLDELAYFOLKID";
        public const string CP_ECHOMTM = "CP_ECHOMTM";
        public const string CP_TACRK = "CP_TACRK";
        public const string CP_OTARTX = "CP_OTARTX";
        public const string CP_ASTROOTAR = "CP_ASTROOTAR";
        public const string CP_KSTRPEN = "CP_KSTRPEN";
        public const string CP_SECCLSTRP = "CP_SECCLSTRP";
        public const string CP_KID = "CP_KID";
        public const string CP_MDPDATASECCLRSTRP = "CP_MDPDATASECCLRSTRP";
        public const string CP_PRPCODEDTCT = "CP_PRPCODEDTCT";
        public const string CP_XLTX = "CP_XLTX";
        public const string CP_DESXLTXDEF = "CP_DESXLTXDEF";
        public const string CP_IGNRXCLRPKTDATA = "CP_IGNRXCLRPKTDATA";
        public const string CP_PERSSEL = "CP_PERSSEL";
        public const string CP_RXUNMINHDELAYSEL = "CP_RXUNMINHDELAYSEL";
        public const string CP_OTACROTACSMSG = "CP_OTACROTACSMSG";
        public const string CP_SCANONLYCLRSIG = "CP_SCANONLYCLRSIG";
        public const string CP_SCANONLYSECSIG = "CP_SCANONLYSECSIG";
        public const string CP_SCANSEL = "CP_SCANSEL";
        public const string CP_TPSUIEN = "CP_TPSUIEN";
        public const string CP_TPSSIGEN = "CP_TPSSIGEN";
        public const string CP_FIREGRNDREG = "CP_FIREGRNDREG";
        public const string CP_FIREGRNDACCEN = "CP_FIREGRNDACCEN";
        public const string CP_FGTVT = "CP_FGTVT";
        public const string CP_RAB2RACTY = "CP_RAB2RACTY";
        public const string CP_RAB1RACTY = "CP_RAB1RACTY";
        public const string CP_RACTY = "CP_RACTY";
        public const string CP_RAC = "CP_RAC";
        public const string CP_RAB1MDCRACID = "CP_RAB1MDCRACID";
        public const string CP_RAB1SGLTRACID = "CP_RAB1SGLTRACID";
        public const string CP_RAB2MDCRACID = "CP_RAB2MDCRACID";
        public const string CP_RAB2SGLTRACID = "CP_RAB2SGLTRACID";
        public const string CP_PDTMFOPT = "CP_PDTMFOPT";
        public const string CP_ASTROCADECEN = "CP_ASTROCADECEN";
        public const string CP_ASTROCAENCEN = "CP_ASTROCAENCEN";
        public const string CP_ASTROBSCDECEN = "CP_ASTROBSCDECEN";
        public const string CP_ASTROBSCENCEN = "CP_ASTROBSCENCEN";
        public const string CP_ASTROASCENCEN = "CP_ASTROASCENCEN";
        public const string CP_ASTROUNLMTEN = "CP_ASTROUNLMTEN";
        public const string CP_ASTROTGSELTY = "CP_ASTROTGSELTY";
        public const string CP_ASTROTGEN = "CP_ASTROTGEN";
        public const string CP_DIGMODTY = "CP_DIGMODTY";
        public const string CP_ASTRORXUNMRL = "CP_ASTRORXUNMRL";
        public const string CP_ASTROINCALUAEN = "CP_ASTROINCALUAEN";
        public const string CP_EMERRVTTY = "CP_EMERRVTTY";
        public const string CP_EMERRVTZONE = "CP_EMERRVTZONE";
        public const string CP_EMERRVTCHAN = "CP_EMERRVTCHAN";
        public const string CP_VKNUMSEL = "CP_VKNUMSEL";
        public const string CP_MDPDKNUMSEL = "CP_MDPDKNUMSEL";
        public const string CP_CADEC = "CP_CADEC";
        public const string CP_CAENC = "CP_CAENC";
        public const string CP_BSCDEC = "CP_BSCDEC";
        public const string CP_BSCENC = "CP_BSCENC";
        public const string CP_AUTOSCENC = "CP_AUTOSCENC";
        public const string CP_SELCUNMTY = "CP_SELCUNMTY";
        public const string CP_EMERPTTID = "CP_EMERPTTID";
        public const string CP_PTTID = "CP_PTTID";
        public const string CP_MDCRTTBTNACTY = "CP_MDCRTTBTNACTY";
        public const string CP_RMDCDEM = "CP_RMDCDEM";
        public const string CP_MDCUNLCALEN = "CP_MDCUNLCALEN";
        public const string CP_INCALUAEN = "CP_INCALUAEN";
        public const string CP_OTLITEMTYPE = "CP_OTLITEMTYPE";
        public const string CP_OTLITEMID = "CP_OTLITEMID";
        public const string CP_AUTOACCDSEL = "CP_AUTOACCDSEL";
        /// <summary>
        /// The CPCOLELL_ block uses a prefix that starts with CP but not with CP_, so a filter that
        /// keeps key texts beginning with CP_ would drop these members.
        /// </summary>
        public const string CPCOLELL_ASTROTGID = "CPCOLELL_ASTROTGID";
        public const string CPCOLELL_TATXDEV = "CPCOLELL_TATXDEV";
        public const string CPCOLELL_ASTRONETWORKID = "CPCOLELL_ASTRONETWORKID";
        public const string CPCOLELL_RXNETWORKID = "CPCOLELL_RXNETWORKID";
        public const string CPCOLELL_DIRNETWORKID = "CPCOLELL_DIRNETWORKID";
        public const string CPCOLELL_DIRTXFREQ = "CPCOLELL_DIRTXFREQ";
        public const string CPCOLELL_USELPL = "CPCOLELL_USELPL";
        public const string CPCOLELL_DIRTXSQCHTY = "CPCOLELL_DIRTXSQCHTY";
        /// <summary>
        /// RX index key, with its TX twin next; both differ from the TPLFrequency_Hz keys, which
        /// end in TPLFREQ rather than TPLFREQINDEX.
        /// </summary>
        public const string TPLSetting = "CP_RXTPLFREQINDEX";
        public const string TPLSetting_CP_TXTPLFREQINDEX = "CP_TXTPLFREQINDEX";
        public const string CPCOLELL_DIRTXTPLCDID = "CPCOLELL_DIRTXTPLCDID";
        public const string DPLCode_Octal_CP_RXDPLCDINDEX = "CP_RXDPLCDINDEX";
        public const string DPLCode_Octal_CP_TXDPLCDINDEX = "CP_TXDPLCDINDEX";
        public const string CPCOLELL_DIRTXDPLCDID = "CPCOLELL_DIRTXDPLCDID";
        public const string CPCOLELL_DIRTXDPLINV = "CPCOLELL_DIRTXDPLINV";
        public const string CPCOLELL_ITICHANFREQ = "CPCOLELL_ITICHANFREQ";
        public const string MPT1327 = "CP_MPT1327ENABLE";
        public const string DMR3System = "CP_DMR3SYSTEM";
        /// <summary>
        /// CP_DMR3Sites and CP_DMR3Channels keep mixed case, while CP_DMR3SYSTEM above is all
        /// capitals, so any case-sensitive comparison needs the text exactly as written.
        /// </summary>
        public const string DMR3Sites = "CP_DMR3Sites";
        public const string DMR3Channels = "CP_DMR3Channels";
        public const string CP_LOCATIONDATADELIVERYMODE = "CP_LOCATIONDATADELIVERYMODE";
        public const string CP_CBCHANNEL = "CP_CBCHANNEL";
        public const string CP_FISTMICROPHONEDISABLE = "CP_FISTMICROPHONEDISABLE";
        public const string CP_TEXTMESSAGETYPE = "CP_TEXTMESSAGETYPE";
        public const string CP_OTABMSTATUS = "CP_OTABMSTATUS";
        /// <summary>
        /// Keys from here on do not all start with CP_: ERS_, BR_ and unprefixed texts such as
        /// COPY_BUTTON_ENABLE appear, so the prefix of a key cannot be assumed from this class.
        /// </summary>
        public const string ERS_EMERALDINDIVIDUALVOICECALLTYPE = "ERS_EMERALDINDIVIDUALVOICECALLTYPE";
        public const string ERS_EMERALDNETWORKIDENTIFICATION = "ERS_EMERALDNETWORKIDENTIFICATION";
        public const string ERS_EMERALDNETWORKMODEL = "ERS_EMERALDNETWORKMODEL";
        public const string ERS_EMERALDSITEIDENTIFICATION = "ERS_EMERALDSITEIDENTIFICATION";
        public const string FNETYPE = "ERS_FNETYPE";
        public const string ERS_AUTHREQUIRED = "ERS_AUTHREQUIRED";
        public const string CP_CHANPRELEVEL = "CP_CHANPRELEVEL";
        public const string CP_CONTROLCHANNELTYPE = "CP_CONTROLCHANNELTYPE";
        public const string BR_PREFCONTCHANNEL = "BR_PREFCONTCHANNEL";
        public const string PhysicalChannelNumber = "CP_PHYSICALCHANNELNUMBER";
        public const string RFComponentRole = "CP_RFCOMONENTROLE";
        /// <summary>
        /// BaseIP and BaseIP0 to BaseIP3 are five separate keys. The combined key text is a prefix
        /// of each numbered one, so only exact comparison keeps them apart, and setting one changes
        /// none of the others through this class.
        /// </summary>
        public const string BaseIP = "BR_EMERALDREPEATERBASEIPADDRESS";
        public const string BaseIP0 = "BR_EMERALDREPEATERBASEIPADDRESS0";
        public const string BaseIP1 = "BR_EMERALDREPEATERBASEIPADDRESS1";
        public const string BaseIP2 = "BR_EMERALDREPEATERBASEIPADDRESS2";
        public const string BaseIP3 = "BR_EMERALDREPEATERBASEIPADDRESS3";
        public const string BaseUDPPort = "BR_EMERALDREPEATERBASEUDPPORT";
        /// <summary>
        /// The three combined ERS_CALLMONAPPnIP keys come first. Each number n from 1 to 3 then has
        /// four numbered IP keys and one UDPPORT key, eighteen members in all. As with BaseIP,
        /// ERS_CALLMONAPP1IP is a prefix of ERS_CALLMONAPP1IP0.
        /// </summary>
        public const string ERS_CALLMONAPP1IP = "ERS_CALLMONAPP1IP";
        public const string ERS_CALLMONAPP2IP = "ERS_CALLMONAPP2IP";
        public const string ERS_CALLMONAPP3IP = "ERS_CALLMONAPP3IP";
        public const string ERS_CALLMONAPP1IP0 = "ERS_CALLMONAPP1IP0";
        public const string ERS_CALLMONAPP1IP1 = "ERS_CALLMONAPP1IP1";
        public const string ERS_CALLMONAPP1IP2 = "ERS_CALLMONAPP1IP2";
        public const string ERS_CALLMONAPP1IP3 = "ERS_CALLMONAPP1IP3";
        public const string ERS_CALLMONAPP1UDPPORT = "ERS_CALLMONAPP1UDPPORT";
        public const string ERS_CALLMONAPP2IP0 = "ERS_CALLMONAPP2IP0";
        public const string ERS_CALLMONAPP2IP1 = "ERS_CALLMONAPP2IP1";
        public const string ERS_CALLMONAPP2IP2 = "ERS_CALLMONAPP2IP2";
        public const string ERS_CALLMONAPP2IP3 = "ERS_CALLMONAPP2IP3";
        public const string ERS_CALLMONAPP2UDPPORT = "ERS_CALLMONAPP2UDPPORT";
        public const string ERS_CALLMONAPP3IP0 = "ERS_CALLMONAPP3IP0";
        public const string ERS_CALLMONAPP3IP1 = "ERS_CALLMONAPP3IP1";
        public const string ERS_CALLMONAPP3IP2 = "ERS_CALLMONAPP3IP2";
        public const string ERS_CALLMONAPP3IP3 = "ERS_CALLMONAPP3IP3";
        public const string ERS_CALLMONAPP3UDPPORT = "ERS_CALLMONAPP3UDPPORT";
        /// <summary>
        /// Unlike the ERS_CALLMONAPP keys, the combined key text here contains EMERALD while the
        /// numbered keys are ERS_INTERMEDIARYIP0 to ERS_INTERMEDIARYIP3. The combined text is
        /// therefore not their prefix, and appending a digit to it will not produce them.
        /// </summary>
        public const string ERS_EMERALDINTERMEDIARYIP = "ERS_EMERALDINTERMEDIARYIP";
        public const string ERS_INTERMEDIARYIP0 = "ERS_INTERMEDIARYIP0";
        public const string ERS_INTERMEDIARYIP1 = "ERS_INTERMEDIARYIP1";
        public const string ERS_INTERMEDIARYIP2 = "ERS_INTERMEDIARYIP2";
        public const string ERS_INTERMEDIARYIP3 = "ERS_INTERMEDIARYIP3";
        public const string ERS_EMERALDINTERMEDIARYPORT = "ERS_EMERALDINTERMEDIARYPORT";
        public const string ERS_MASTERKEY = "ERS_MASTERKEY";
        /// <summary>
        /// Same layout as the intermediary keys: the combined key contains EMERALD, and the
        /// numbered CP_ROUTEGATEWAYIP0 to CP_ROUTEGATEWAYIP3 do not.
        /// </summary>
        public const string CP_EMERALDROUTEGATEWAYIP = "CP_EMERALDROUTEGATEWAYIP";
        public const string CP_ROUTEGATEWAYIP0 = "CP_ROUTEGATEWAYIP0";
        public const string CP_ROUTEGATEWAYIP1 = "CP_ROUTEGATEWAYIP1";
        public const string CP_ROUTEGATEWAYIP2 = "CP_ROUTEGATEWAYIP2";
        public const string CP_ROUTEGATEWAYIP3 = "CP_ROUTEGATEWAYIP3";
        /// <summary>
        /// The numbered keys below read CP_SUBSETMASK followed by a digit. Appending 0 to 3 to this
        /// key gives texts that match none of them, so they have to be referenced by member.
        /// </summary>
        public const string CP_EMERALDSUBNETMASK = "CP_EMERALDSUBNETMASK";
        public const string CP_SUBSETMASK0 = "CP_SUBSETMASK0";
        public const string CP_SUBSETMASK1 = "CP_SUBSETMASK1";
        public const string CP_SUBSETMASK2 = "CP_SUBSETMASK2";
        public const string CP_SUBSETMASK3 = "CP_SUBSETMASK3";
        public const string CP_EMERALDSITEALIAS = "CP_EMERALDSITEALIAS";
        public const string COPY_BUTTON_ENABLE = "COPY_BUTTON_ENABLE";
        public const string LBL_CP_STUBBYANTENNA = "LBL_CP_STUBBYANTENNA";
        public const string PerSiteRoamingRSSIThreshold = "CP_PERSITEROAMINGRSSITHRESHOLD";
        public const string ERS_UUID = "ERS_UUID"; // for get the ERS UUID  
        public const string ERS_TIMESTAMP = "ERS_TIMESTAMP"; // for get the ERS timestamp
        public const string DualSlotDataOperation = "CP_DUALSLOTDATAOPERATION";
        public const string CP_PERCHANNELOTARENABLE = "CP_PERCHANNELOTARENABLE";
        public const string CP_AHOYDISABLE = "CP_AHOYDISABLE";
        public const string OTARMode = "CP_OTARMODE";
        public const string OTARTEKCKR = "CP_OTARCKR_GUI";
        public const string CP_EMERGENCY_CALL_DECODE_TONE_ENABLE = "CP_EMERGENCY_CALL_DECODE_TONE_ENABLE";
        public const string CP_OTARSTATUS = "CP_OTARSTATUS";
        /// <summary>
        /// Five keys numbered 1 to 5 inside the text, from CP_TELEMETRYVIO1GPOLEVEL to
        /// CP_TELEMETRYVIO5GPOLEVEL; the digit sits mid-string, not at the end.
        /// </summary>
        public const string CP_TELEMETRYVIO1GPOLEVEL = "CP_TELEMETRYVIO1GPOLEVEL";
        public const string CP_TELEMETRYVIO2GPOLEVEL = "CP_TELEMETRYVIO2GPOLEVEL";
        public const string CP_TELEMETRYVIO3GPOLEVEL = "CP_TELEMETRYVIO3GPOLEVEL";
        public const string CP_TELEMETRYVIO4GPOLEVEL = "CP_TELEMETRYVIO4GPOLEVEL";
        public const string CP_TELEMETRYVIO5GPOLEVEL = "CP_TELEMETRYVIO5GPOLEVEL";
        public const string CP_SFROUTBOUNDCOLORCODE = "CP_SFROUTBOUNDCOLORCODE";
        public const string CP_SFRINBOUNDCOLORCODE = "CP_SFRINBOUNDCOLORCODE";
        public const string CP_SFRENABLE = "CP_SFRENABLE";
        public const string CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE = "CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE";
        public const string CP_FIXEDPRIVACYKEYDECRYPTIONENABLE = "CP_FIXEDPRIVACYKEYDECRYPTIONENABLE";
        public const string CP_DIGITALBACKHAULENABLED = "CP_DIGITALBACKHAULENABLED";    
        public const string CP_DEFAULTCALLPRIORITYLEVEL = "CP_DEFAULTCALLPRIORITYLEVEL";
        public const string ERS_PHONECALLSETUPTYPE = "ERS_PHONECALLSETUPTYPE";
        public const string CP_SFRECA = "CP_SFRECA";
        public const string CP_LOCATIONPROTOCOLSELECTION = "CP_LOCATIONPROTOCOLSELECTION";
        public const string CP_LIPDATABEARERSERVICE = "CP_LIPDATABEARERSERVICE";
        public const string CP_TRANSMITINTERRUPTTYPE = "CP_TRANSMITINTERRUPTTYPE";
        public const string CP_VERTEXPRIVACYENABLE = "CP_VERTEXPRIVACYENABLE";
        public const string CP_SENSORENABLE = "CP_SENSORENABLE";
        public const string CP_TOPDISPLAYCHANNELALIASNAME = "CP_TOPDISPLAYCHANNELALIASNAME";
        public const string CP_CHANNELFRIENDLYNAME = "CP_CHANNELFRIENDLYNAME";
        public const string ConvergedSystemRef = "CP_CONVERGEDSYSTEMIT";
        /// <summary>
        /// CP_RXONLY is a different key from RXOnly, whose value CP_RXONLYEN begins with this text.
        /// Prefix matching would treat them as one, and exact matching does not.
        /// </summary>
        public const string CP_RXONLY = "CP_RXONLY";
        public const string CP_SIMULCASTPRIMEREPEATER = "CP_SIMULCASTPRIMEREPEATER";
    }
}
