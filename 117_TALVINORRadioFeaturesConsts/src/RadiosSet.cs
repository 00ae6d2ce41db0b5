/*
 * Gives C# names to the string keys of radio-wide data as public const string members, grouped by
 * blank lines, with no logic. The data covers identity, firmware, programming history, network
 * addresses, feature flags, and band and power ranges. The keys come from many prefixes (RS_, CS_,
 * RI_, RC_, FD_, NETSET_, NCSB_ and others) gathered in one class. The numbered families are not
 * uniform: some have no suffix for the first item, some count from 0, some from 1, and one changes
 * spelling. Code that builds a key from a base plus a number must therefore follow the patterns
 * noted below. Being const, the values are compiled into every caller.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class RadiosSet
    {
        /// <summary>
        /// SerialNumber and PhysicalSerialNumber hold different keys ("RS_DEVICESERIALNUM" and
        /// "CS_PHYSICALSERIALNUM"), so they address different values.
        /// </summary>
        public const string SerialNumber = "RS_DEVICESERIALNUM";

        /// <summary>
        /// FirmwareID and the firmware members further down use CS_ keys. No key string in this
        /// class repeats one declared in PhoneSystemsSet.
        /// </summary>
        public const string FirmwareID = "CS_FWID";

        /// <summary>
        /// Band 1 has no numeric suffix, and bands 2 to 4 append their number. For example, the
        /// lower bound of band 3 is "RS_BANDMINFREQ" + "3", and the lower bound of band 1 is plain
        /// "RS_BANDMINFREQ".
        /// </summary>
        public const string RS_BANDMINFREQ = "RS_BANDMINFREQ";
        public const string RS_BANDMAXFREQ = "RS_BANDMAXFREQ";
        public const string RS_BANDMINFREQ2 = "RS_BANDMINFREQ2";
        public const string RS_BANDMAXFREQ2 = "RS_BANDMAXFREQ2";
        public const string RS_BANDMINFREQ3 = "RS_BANDMINFREQ3";
        public const string RS_BANDMAXFREQ3 = "RS_BANDMAXFREQ3";
        public const string RS_BANDMINFREQ4 = "RS_BANDMINFREQ4";
        public const string RS_BANDMAXFREQ4 = "RS_BANDMAXFREQ4";

        /// <summary>
        /// The first two power pairs follow RS_MINTXPWR/RS_MAXTXPWR plus an optional number, but
        /// the third pair is spelled RS_MINIMUMTXPOWER3/RS_MAXIMUMTXPOWER3. Appending 3 to
        /// "RS_MINTXPWR" gives "RS_MINTXPWR3", which matches no member here.
        /// </summary>
        public const string RS_MINTXPWR = "RS_MINTXPWR";
        public const string RS_MAXTXPWR = "RS_MAXTXPWR";
        public const string RS_MINTXPWR2 = "RS_MINTXPWR2";
        public const string RS_MAXTXPWR2 = "RS_MAXTXPWR2";
        public const string RS_MINIMUMTXPOWER3 = "RS_MINIMUMTXPOWER3";
        public const string RS_MAXIMUMTXPOWER3 = "RS_MAXIMUMTXPOWER3";

        /// <summary>
        /// The firmware type, version and serial members all use the CS_ prefix. BpFirmwareVersion
        /// and BpEsn are separate keys from FirmwareVersion and PhysicalSerialNumber.
        /// </summary>
        public const string FirmwareType = "CS_FWTYPE";
        public const string FirmwareDTPEnable = "CS_FWDTPEN";
        public const string FirmwareVerersionAPBP = "CS_FWVERAPBP";
        public const string FirmwareVersion = "CS_FWVER";
        public const string BpFirmwareVersion = "CS_BPFWVER";
        public const string PhysicalSerialNumber = "CS_PHYSICALSERIALNUM";
        public const string BpEsn = "CS_BPELECTRONICSERIALNUM";
        public const string CodeplugVersion = "RS_SECVERS";

        /// <summary>
        /// Last programmed date and source use RI_ keys, while last tuned date uses a RAI_ key, so
        /// the three are not found under one prefix.
        /// </summary>
        public const string LastProgrammedDateandTime = "RI_LPGDATE";
        public const string LastProgrammedSource = "RI_LPGSOURCE";
        public const string LastTunedDateandTime = "RAI_LTDATE";
        public const string RadioName = "RC_RADIOALIAS";
        /// <summary>
        /// RadioID maps to "RC_SUBSCRIBERID". RADIO_PRIMARY_MDC_ID near the end of the class is a
        /// different key.
        /// </summary>
        public const string RadioID = "RC_SUBSCRIBERID";
        public const string SURC_ALIASNAME = "SURC_ALIASNAME";
        /// <summary>
        /// The NETSET_ addresses here share no key string with the NCSB_ network members further
        /// down. Most of them have descriptive names, while NETSET_ACCESUBMASK repeats its key.
        /// </summary>
        public const string RadioIP = "NETSET_RDIPADDR";
        public const string AccessoryIP = "NETSET_ACCEIPADDR";
        public const string Netmask = "NETSET_RDSUBMASK";
        public const string RouterIP = "NETSET_ROUTIPADDR";
        public const string NETSET_ACCESUBMASK = "NETSET_ACCESUBMASK";
        public const string CAINetwork = "NETSET_CAINETID";
        public const string BluetoothIP = "NETSET_BTLKIPADDR";
        public const string BluetoothAccessoryIP = "NETSET_BTRMIPADDR";
        public const string BTFeatureBitChecked = "RC_BTFTCK";
        public const string CTMSG_TXTMSGEN = "CTMSG_TXTMSGEN";
        public const string GPS_GPSBITCHK = "GPS_GPSBITCHK";

        /// <summary>
        /// Sixteen numbered keys are declared from 15 down to 0. Index n, for n from 0 to 15, is
        /// "RS_TCBF" + n. For example, RS_TCBF9 holds "RS_TCBF9".
        /// </summary>
        public const string RS_TCBF15 = "RS_TCBF15";
        public const string RS_TCBF14 = "RS_TCBF14";
        public const string RS_TCBF13 = "RS_TCBF13";
        public const string RS_TCBF12 = "RS_TCBF12";
        public const string RS_TCBF11 = "RS_TCBF11";
        public const string RS_TCBF10 = "RS_TCBF10";
        public const string RS_TCBF9 = "RS_TCBF9";
        public const string RS_TCBF8 = "RS_TCBF8";
        public const string RS_TCBF7 = "RS_TCBF7";
        public const string RS_TCBF6 = "RS_TCBF6";
        public const string RS_TCBF5 = "RS_TCBF5";
        public const string RS_TCBF4 = "RS_TCBF4";
        public const string RS_TCBF3 = "RS_TCBF3";
        public const string RS_TCBF2 = "RS_TCBF2";
        public const string RS_TCBF1 = "RS_TCBF1";
        public const string RS_TCBF0 = "RS_TCBF0";

        /// <summary>
        /// Major and minor versions are separate keys, so a full version has to be read from two
        /// members.
        /// </summary>
        public const string RS_ORGPROGDATE = "RS_ORGPROGDATE";
        public const string RS_ORGPROGSOURCE = "RS_ORGPROGSOURCE";
        public const string RS_ORGMAJSECVERS = "RS_ORGMAJSECVERS";
        public const string RS_ORGMINSECVERS = "RS_ORGMINSECVERS";
        public const string RS_ORGMAJAPPVERS = "RS_ORGMAJAPPVERS";
        public const string RS_ORGMINAPPVERS = "RS_ORGMINAPPVERS";

        /// <summary>
        /// RS_CPPARTNUM is a different key from ExtendedTanapaNumber ("RS_SWPARTNUMBER") further
        /// down.
        /// </summary>
        public const string RS_CPPARTNUM = "RS_CPPARTNUM";
        public const string RS_BANDSEL = "RS_BANDSEL";
        public const string RS_MFID = "RS_MFID";
        public const string RS_CONNECTIONTYPE = "RS_CONNECTIONTYPE";
        public const string RS_EXTKEYPADCONFIG = "RS_EXTKEYPADCONFIG";
        /// <summary>
        /// RS_INTKEYPADCONFIG is a different key from InternalKeypadConfiguration
        /// ("RS_INTERNALKEYPADCONFIGURATION") further down, so the two members are not
        /// interchangeable.
        /// </summary>
        public const string RS_INTKEYPADCONFIG = "RS_INTKEYPADCONFIG";
        public const string RS_ICONDISCONFIG = "RS_ICONDISCONFIG";
        public const string RS_LCDLEDDISCONF = "RS_LCDLEDDISCONF";
        public const string RS_PRODUCTID = "RS_PRODUCTID";
        public const string RS_PROCID = "RS_PROCID";
        public const string RS_MACADDR = "RS_MACADDR";
        public const string WiFiMACAddress = "RS_WIFIMACADDRESS";
        /// <summary>
        /// The FD_ keys start here and run to the counters below. More FD_ keys appear from
        /// FD_ACCELEROMETERCAPABLE on and near the end of the class, so a list of every FD_ key has
        /// to take all of these places. Each FD_ member repeats its key as its name.
        /// </summary>
        public const string FD_MAXZNCHQTY = "FD_MAXZNCHQTY";
        public const string FD_CONVCAPBL = "FD_CONVCAPBL";
        public const string FD_LTRCAPBL = "FD_LTRCAPBL";
        public const string FD_MDCCONV = "FD_MDCCONV";
        public const string FD_ENHPRVCPB = "FD_ENHPRVCPB";
        public const string FD_MDCLTR = "FD_MDCLTR";
        public const string FD_DTMFCAPBL = "FD_DTMFCAPBL";
        public const string FD_MDCSTATUS = "FD_MDCSTATUS";
        public const string FD_MDCMSG = "FD_MDCMSG";
        public const string FD_MDCRTT = "FD_MDCRTT";
        public const string FD_RATRSTEN = "FD_RATRSTEN";
        public const string FD_GPSCPB = "FD_GPSCPB";
        public const string FD_PRVCPB = "FD_PRVCPB";
        public const string FD_DISPTYPE = "FD_DISPTYPE";
        public const string FD_LANGSET = "FD_LANGSET";
        public const string FD_RADTYPE = "FD_RADTYPE";
        public const string FD_SCANPRIOTYPE = "FD_SCANPRIOTYPE";
        public const string FD_CAOPERTYPE = "FD_CAOPERTYPE";
        public const string FD_CAWVOICEOPERTYPE = "FD_CAWVOICEOPERTYPE";
        public const string FD_SCOPERTYPE = "FD_SCOPERTYPE";
        public const string FD_SELINHOPERTYPE = "FD_SELINHOPERTYPE";
        public const string FD_OTCAPBL = "FD_OTCAPBL";
        public const string FD_EMEROPERTYPE = "FD_EMEROPERTYPE";
        public const string FD_PTTIDOPERTYPE = "FD_PTTIDOPERTYPE";
        public const string FD_REMMONOPERTYPE = "FD_REMMONOPERTYPE";
        public const string FD_RADCHKOPERTYPE = "FD_RADCHKOPERTYPE";
        public const string FD_RPTRACCOPERTYPE = "FD_RPTRACCOPERTYPE";
        public const string FD_EDITMODE = "FD_EDITMODE";
        public const string FD_CHARSIZE = "FD_CHARSIZE";
        public const string FD_20KHZBWCPB = "FD_20KHZBWCPB";
        public const string FD_OBCPB = "FD_OBCPB";
        public const string FD_KEYPADLOCKOPTIONENABLE = "FD_KEYPADLOCKOPTIONENABLE";
        public const string FD_SMARTCPB = "FD_SMARTCPB";
        public const string FD_MAXLTRPERQTY = "FD_MAXLTRPERQTY";
        public const string FD_MODELTYPE = "FD_MODELTYPE";
        public const string FD_FLSHCODECHAR = "FD_FLSHCODECHAR";
        public const string FD_MAXCONVPERQTY = "FD_MAXCONVPERQTY";
        public const string FD_FLASHID = "FD_FLASHID";
        public const string FD_QCIICAPBL = "FD_QCIICAPBL";
        public const string FD_VSCAP = "FD_VSCAP";
        public const string FD_DIGEMERCALL = "FD_DIGEMERCALL";
        public const string FD_TELINTC = "FD_TELINTC";
        public const string FD_QCIIENC = "FD_QCIIENC";
        public const string FD_CALLTNTAG = "FD_CALLTNTAG";
        public const string FD_5TEMER = "FD_5TEMER";
        public const string FD_DIGRMIOPTYPE = "FD_DIGRMIOPTYPE";
        public const string FD_DIGTRDIHBTOPT = "FD_DIGTRDIHBTOPT";
        public const string FD_DIGTELINTC = "FD_DIGTELINTC";
        public const string FD_IMEKPTYPE = "FD_IMEKPTYPE";
        public const string FD_DEVTYPE = "FD_DEVTYPE";
        public const string FD_KEYPADAUTOLOCK = "FD_KEYPADAUTOLOCK";
        public const string FD_BATTERYINFORMATIONMENU = "FD_BATTERYINFORMATIONMENU";
        public const string FD_ANALOGSQUELCH = "FD_ANALOGSQUELCH";
        public const string FD_POWERLEVEL = "FD_POWERLEVEL";
        public const string FD_BACKLIGHTTIMER = "FD_BACKLIGHTTIMER";
        public const string FD_BTPERMANENTDISCOVERABLECAPABLE = "FD_BTPERMANENTDISCOVERABLECAPABLE";
        public const string FD_SMAREMINDERCAPABLE = "FD_SMAREMINDERCAPABLE";
        public const string FD_SERVICECONTACTCAPABLE = "FD_SERVICECONTACTCAPABLE";
        public const string FD_AUDIOACCESSORY = "FD_AUDIOACCESSORY";
        public const string FD_SAFETYINFORMATION = "FD_SAFETYINFORMATION";
        public const string FD_SCREENSAVER = "FD_SCREENSAVER";
        public const string FD_JOBTICKET = "FD_JOBTICKET";
        public const string FD_WALLPAPER = "FD_WALLPAPER";
        public const string FD_VIBRATE = "FD_VIBRATE";
        public const string FD_COVERTMODE = "FD_COVERTMODE";
        public const string FD_ACTIONLIST = "FD_ACTIONLIST";
        public const string FD_BACKLIGHTAUTOON = "FD_BACKLIGHTAUTOON";
        public const string FD_DUALKNOBENABLE = "FD_DUALKNOBENABLE";
        public const string FD_PUBLICADDRESSENABLE = "FD_PUBLICADDRESSENABLE";
        public const string FD_TELEMETRYENABLE = "FD_TELEMETRYENABLE";
        public const string FD_ANALOGSCRAMBLINGENABLE = "FD_ANALOGSCRAMBLINGENABLE";
        public const string FD_DIGITALINTELLIGENCEAUDIOENABLE = "FD_DIGITALINTELLIGENCEAUDIOENABLE";
        public const string FD_MENUALPHASEARCHENABLE = "FD_MENUALPHASEARCHENABLE";
        public const string FD_F2ALLCALLENCODEENABLE = "FD_F2ALLCALLENCODEENABLE";
        public const string FD_PHOTOSENSORENABLE = "FD_PHOTOSENSORENABLE";
        public const string FD_F2RADIOCHECKENCODEENABLE = "FD_F2RADIOCHECKENCODEENABLE";
        public const string FD_USBHIDDATAROUTINGENABLE = "FD_USBHIDDATAROUTINGENABLE";
        public const string FD_COUNTERFEITBATTERYINDICATION = "FD_COUNTERFEITBATTERYINDICATION";

        /// <summary>
        /// The two counters have descriptive names and map to CFS_ keys.
        /// </summary>
        public const string IllegalCodeplugConfigurationCounter = "CFS_ILLEGCPCONFCNT";
        public const string InvalidFeatureCodeCounter = "CFS_INVALIDFECODECNT";

        public const string RI_APPVERS = "RI_APPVERS";
        public const string VAC_SGVFMAXALEN = "VAC_SGVFMAXALEN";
        public const string VAC_ALLVFMAXALEN = "VAC_ALLVFMAXALEN";
        public const string VAC_VAFTOPCNUM = "VAC_VAFTOPCNUM";
        /// <summary>
        /// The minimum and maximum volume levels are two separate keys.
        /// </summary>
        public const string RC_MINVOLLVL = "RC_MINVOLLVL";
        public const string RC_MAXVOLLVL = "RC_MAXVOLLVL";

        /// <summary>
        /// Eight numbered keys count from 1, unlike RS_TCBF, which counts from 0. Combination n,
        /// for n from 1 to 8, is "GNSSCFGCMPBLK_GNSSCOMBINATION" + n.
        /// </summary>
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION1 = "GNSSCFGCMPBLK_GNSSCOMBINATION1";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION2 = "GNSSCFGCMPBLK_GNSSCOMBINATION2";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION3 = "GNSSCFGCMPBLK_GNSSCOMBINATION3";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION4 = "GNSSCFGCMPBLK_GNSSCOMBINATION4";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION5 = "GNSSCFGCMPBLK_GNSSCOMBINATION5";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION6 = "GNSSCFGCMPBLK_GNSSCOMBINATION6";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION7 = "GNSSCFGCMPBLK_GNSSCOMBINATION7";
        public const string GNSSCFGCMPBLK_GNSSCOMBINATION8 = "GNSSCFGCMPBLK_GNSSCOMBINATION8";

        public const string RC_VOLADJTONEEN = "RC_VOLADJTONEEN";
        public const string RC_INTDGTLFXDEF = "RC_INTDGTLFXDEF";
        /// <summary>
        /// The Bluetooth settings have descriptive names and map to RC_ keys.
        /// </summary>
        public const string BluetoothInquiryDuration = "RC_BTINQDUR";
        public const string BluetoothConnectionResponseTimeOut = "RC_BTCONNRSPTO";
        public const string BluetoothMyStatus = "RC_BTSTS";

        public const string BTSpeakerFixedGain = "RC_BTSPKFXGAIN";
        public const string RDIS_SLOWSCR = "RDIS_SLOWSCR";
        public const string RDIS_FASTSCR = "RDIS_FASTSCR";
        public const string RD_WELCOMESCRNEN = "RD_WELCOMESCRNEN";
        public const string GPS_PERUPDINTERVAL = "GPS_PERUPDINTERVAL";
        public const string GPS_LOCUPDDEST = "GPS_LOCUPDDEST";
        public const string GPS_WAITFORACKTMR = "GPS_WAITFORACKTMR";
        public const string GPS_RDTHOT = "GPS_RDTHOT";
        public const string GPSMSG_RHOT = "GPSMSG_RHOT";
        public const string CR_LIGHTSEN = "CR_LIGHTSEN";
        /// <summary>
        /// The receive and transmit frequency regions have separate keys for band, multi-band,
        /// single and multiple receive and transmit, and plain receive and transmit.
        /// </summary>
        public const string RS_BANDFREQRGN = "RS_BANDFREQRGN";
        public const string RS_MULTIRXFREQRGN = "RS_MULTIRXFREQRGN";
        public const string RS_MULTITXFREQRGN = "RS_MULTITXFREQRGN";
        public const string RS_SINGLERXFREQRGN = "RS_SINGLERXFREQRGN";
        public const string RS_SINGLETXFREQRGN = "RS_SINGLETXFREQRGN";
        public const string RS_MULTIBANDFREQRGN = "RS_MULTIBANDFREQRGN";
        public const string RS_RXFREQRGN = "RS_RXFREQRGN";
        public const string RS_TXFREQRGN = "RS_TXFREQRGN";
        /// <summary>
        /// Transmit power has four region keys: a plain one, a 12V one, a 24V one and a multi one.
        /// </summary>
        public const string RS_TXPWRRGN = "RS_TXPWRRGN";
        public const string RS_TXPWRRGN12V = "RS_TXPWRRGN12V";
        public const string RS_TXPWRRGN24V = "RS_TXPWRRGN24V";
        public const string RS_MULTITXPWRRGN = "RS_MULTITXPWRRGN";

        /// <summary>
        /// U1 to U8 map to keys numbered 0 to 7, so Un holds "RC_SEL5RADIOID" + (n - 1). For
        /// example, U1 is "RC_SEL5RADIOID0" and U8 is "RC_SEL5RADIOID7".
        /// </summary>
        public const string U1 = "RC_SEL5RADIOID0";
        public const string U2 = "RC_SEL5RADIOID1";
        public const string U3 = "RC_SEL5RADIOID2";
        public const string U4 = "RC_SEL5RADIOID3";
        public const string U5 = "RC_SEL5RADIOID4";
        public const string U6 = "RC_SEL5RADIOID5";
        public const string U7 = "RC_SEL5RADIOID6";
        public const string U8 = "RC_SEL5RADIOID7";

        public const string InternalKeypadConfiguration = "RS_INTERNALKEYPADCONFIGURATION";
        public const string RC_WIFICHIPPRESENT = "RC_WIFICHIPPRESENT";

        public const string FD_ACCELEROMETERCAPABLE = "FD_ACCELEROMETERCAPABLE";
        public const string FD_WIFICAPABLE = "FD_WIFICAPABLE";
        public const string FD_RTCCAPABLE = "FD_RTCCAPABLE";
        public const string FD_CPCFEATURESUPPORTED = "FD_CPCFEATURESUPPORTED";

        /// <summary>
        /// The NCSB_ keys come in unnumbered and "_1_" forms, such as NCSB_DHCP_SERVER_IP and
        /// NCSB_DHCP_SERVER_1_IP, and each form is a distinct key.
        /// </summary>
        public const string NCSB_ETHERNET_1_IP = "NCSB_ETHERNET_1_IP";
        public const string NCSB_STATIC_GATEWAY_1_IP = "NCSB_STATIC_GATEWAY_1_IP";
        public const string NCSB_DHCP_NTP_SERVER_IP = "NCSB_DHCP_NTP_SERVER_IP";
        public const string NCSB_DHCP_PRIMARY_DNS_SERVER_IP = "NCSB_DHCP_PRIMARY_DNS_SERVER_IP";
        public const string NCSB_DHCP_SECONDARY_DNS_SERVER_IP = "NCSB_DHCP_SECONDARY_DNS_SERVER_IP";
        public const string NCSB_DHCP_CLIENT_IP_ADDRESS = "NCSB_DHCP_CLIENT_IP_ADDRESS";
        public const string NCSB_DHCP_SERVER_IP = "NCSB_DHCP_SERVER_IP";
        public const string NCSB_DHCP_SUBNET_MASK = "NCSB_DHCP_SUBNET_MASK";
        public const string NCSB_STATIC_SUBNET_1_MASK = "NCSB_STATIC_SUBNET_1_MASK";
        public const string NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP = "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP";
        public const string NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP = "NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP";
        /// <summary>
        /// The "1" sits in a different place in different keys, for example NCSB_ETHERNET_1_IP,
        /// NCSB_STATIC_SUBNET_1_MASK and NCSB_DHCP_CLIENT_IP_1_ADDRESS. No single rule turns an
        /// unnumbered name into its numbered one.
        /// </summary>
        public const string NCSB_DHCP_CLIENT_IP_1_ADDRESS = "NCSB_DHCP_CLIENT_IP_1_ADDRESS";
        public const string NCSB_DHCP_SUBNET_1_MASK = "NCSB_DHCP_SUBNET_1_MASK";
        public const string NCSB_DHCP_SERVER_1_IP = "NCSB_DHCP_SERVER_1_IP";
        public const string NCSB_DHCP_NTP_SERVER_1_IP = "NCSB_DHCP_NTP_SERVER_1_IP";

        public const string WAVECFGBLK_WAVEUSERID = "WAVECFGBLK_WAVEUSERID";
        public const string WAVECFGBLK_WAVEUSERPASSWORD = "WAVECFGBLK_WAVEUSERPASSWORD";
        public const string WOCCFGBLK_ACTIVATIONCODE = "WOCCFGBLK_ACTIVATIONCODE";
        public const string WOCCFGBLK_WAVEONCLOUDFILEUPLOAD = "WOCCFGBLK_WAVEONCLOUDFILEUPLOAD";

        public const string FD_VIRTUALCHANNELSTOPCAPABLE = "FD_VIRTUALCHANNELSTOPCAPABLE";
        public const string FD_SENSORCAPABLE = "FD_SENSORCAPABLE";
        public const string KeypadChirpsEnabled = "RC_KPCHIRPEN";
        /// <summary>
        /// This descriptive name maps to "RS_SWPARTNUMBER".
        /// </summary>
        public const string ExtendedTanapaNumber = "RS_SWPARTNUMBER";
        public const string FD_USERCONFIGBATTERYSERVICELIFE = "FD_USERCONFIGBATTERYSERVICELIFE";
        public const string FD_POWERUPSTATUSANNOUNCEMENTCAPABLE = "FD_POWERUPSTATUSANNOUNCEMENTCAPABLE";
        public const string RADIO_PRIMARY_MDC_ID = "RADIO_PRIMARY_MDC_ID";
        /// <summary>
        /// This member is only a key name; nothing in this class performs hashing or
        /// authentication.
        /// </summary>
        public const string Sha256AuthenticationEnabled = "RS_SHA256AUTHENTICATIONENABLED";
    }
}
