// Names of the TALVINOR compile logic (115): record set, node and field names of the codeplug
// document. A name stands for the field or set of the same name; the set names are the ones the
// converters write as literals ("Radios", "GeneralSettings", "Network", "ConventionalPersonality").
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>Set (node) and field names of the data layer.</summary>
    public static partial class DataLayer
    {
        public static partial class NodeNames
        {
            /// <summary>
            /// Each constant in these classes holds the same text as its own name, except the set
            /// names, whose values are mixed-case texts. A new constant should keep that rule so
            /// the constant and its literal text stay interchangeable.
            /// </summary>
            public const string NETSET_ROUTIPADDR = "NETSET_ROUTIPADDR";
            /// <summary>
            /// The text "Radios" is also held by Constants.RADIOS, DbConsts.Entity_Radios,
            /// Element.Radios and BLConstants.RADIOS_BL_COLLECTION. Changing one of these values
            /// alone makes that class name a different set from the other four.
            /// </summary>
            public const string RADIOS = "Radios";
            /// <summary>
            /// FieldNames holds a separate RC_KPCHIRPENGUI. It is a different text from this one,
            /// so the two constants are not interchangeable.
            /// </summary>
            public const string RC_KPCHIRPEN = "RC_KPCHIRPEN";
            /// <summary>
            /// Constants.RC_RADIOALIAS holds the same text. Its _CPS twin follows here, in the same
            /// way that SURC_ALIASNAME_CPS follows SURC_ALIASNAME at the end of this class.
            /// </summary>
            public const string RC_RADIOALIAS = "RC_RADIOALIAS";
            public const string RC_RADIOALIAS_CPS = "RC_RADIOALIAS_CPS";
            /// <summary>
            /// There are eight RC_SEL5RADIOID fields, indexed 0 to 7. FieldNames holds the matching
            /// _CPS names for the same eight indices, so an index added here has no _CPS name until
            /// one is added there as well.
            /// </summary>
            public const string RC_SEL5RADIOID0 = "RC_SEL5RADIOID0";
            public const string RC_SEL5RADIOID1 = "RC_SEL5RADIOID1";
            public const string RC_SEL5RADIOID2 = "RC_SEL5RADIOID2";
            public const string RC_SEL5RADIOID3 = "RC_SEL5RADIOID3";
            public const string RC_SEL5RADIOID4 = "RC_SEL5RADIOID4";
            public const string RC_SEL5RADIOID5 = "RC_SEL5RADIOID5";
            public const string RC_SEL5RADIOID6 = "RC_SEL5RADIOID6";
            public const string RC_SEL5RADIOID7 = "RC_SEL5RADIOID7";
            /// <summary>
            /// Its _CPS counterpart is in FieldNames, not here, unlike the alias names above.
            /// </summary>
            public const string RC_SUBSCRIBERID = "RC_SUBSCRIBERID";
            /// <summary>
            /// RI_LPGDATE and the five RI_LPG names after it are repeated in FieldNames with equal
            /// values, so either class's constant gives the same text. Element holds RI_LPGDATE
            /// once more, beside RI_LPGSOURCE, which appears only there.
            /// </summary>
            public const string RI_LPGDATE = "RI_LPGDATE";
            public const string RI_LPGDAY = "RI_LPGDAY";
            public const string RI_LPGHOUR = "RI_LPGHOUR";
            public const string RI_LPGMINUTES = "RI_LPGMINUTES";
            public const string RI_LPGMONTH = "RI_LPGMONTH";
            public const string RI_LPGYEAR = "RI_LPGYEAR";
            /// <summary>
            /// This name appears only in this class.
            /// </summary>
            public const string RS_CYPHERSERIALNUM = "RS_CYPHERSERIALNUM";
            /// <summary>
            /// RS_MACADDR is listed once without an index and then six more times, indexed 0 to 5.
            /// RS_WIFIMACADDRESS below has the same shape, and FieldNames repeats all fourteen with
            /// equal values.
            /// </summary>
            public const string RS_MACADDR = "RS_MACADDR";
            public const string RS_MACADDR0 = "RS_MACADDR0";
            public const string RS_MACADDR1 = "RS_MACADDR1";
            public const string RS_MACADDR2 = "RS_MACADDR2";
            public const string RS_MACADDR3 = "RS_MACADDR3";
            public const string RS_MACADDR4 = "RS_MACADDR4";
            public const string RS_MACADDR5 = "RS_MACADDR5";
            /// <summary>
            /// These three names exist only in this class. RS_SECVERS, the name without the MAJ,
            /// MID or MIN part, is in FieldNames and in BLConstants with the same text.
            /// </summary>
            public const string RS_MAJSECVERS = "RS_MAJSECVERS";
            public const string RS_MIDSECVERS = "RS_MIDSECVERS";
            public const string RS_MINSECVERS = "RS_MINSECVERS";
            /// <summary>
            /// This is the same six-name shape as RI_LPG above: DATE, DAY, HOUR, MINUTES, MONTH and
            /// YEAR under one stem. FieldNames repeats it.
            /// </summary>
            public const string RS_ORGPROGDATE = "RS_ORGPROGDATE";
            public const string RS_ORGPROGDAY = "RS_ORGPROGDAY";
            public const string RS_ORGPROGHOUR = "RS_ORGPROGHOUR";
            public const string RS_ORGPROGMINUTES = "RS_ORGPROGMINUTES";
            public const string RS_ORGPROGMONTH = "RS_ORGPROGMONTH";
            public const string RS_ORGPROGYEAR = "RS_ORGPROGYEAR";
            /// <summary>
            /// RS_PROCID is followed by two groups of four, 01_00 to 01_03 and 02_00 to 02_03. That
            /// makes nine names in all, and FieldNames repeats every one of them.
            /// </summary>
            public const string RS_PROCID = "RS_PROCID";
            public const string RS_PROCID01_00 = "RS_PROCID01_00";
            public const string RS_PROCID01_01 = "RS_PROCID01_01";
            public const string RS_PROCID01_02 = "RS_PROCID01_02";
            public const string RS_PROCID01_03 = "RS_PROCID01_03";
            public const string RS_PROCID02_00 = "RS_PROCID02_00";
            public const string RS_PROCID02_01 = "RS_PROCID02_01";
            public const string RS_PROCID02_02 = "RS_PROCID02_02";
            public const string RS_PROCID02_03 = "RS_PROCID02_03";
            /// <summary>
            /// FieldId.RS_SERIALNUM holds the same text. FieldNames has no RS_SERIALNUM and carries
            /// RS_DEVICESERIALNUM instead, so the two classes do not agree on the serial number
            /// name.
            /// </summary>
            public const string RS_SERIALNUM = "RS_SERIALNUM";
            public const string RS_WIFIMACADDRESS = "RS_WIFIMACADDRESS";
            public const string RS_WIFIMACADDRESS0 = "RS_WIFIMACADDRESS0";
            public const string RS_WIFIMACADDRESS1 = "RS_WIFIMACADDRESS1";
            public const string RS_WIFIMACADDRESS2 = "RS_WIFIMACADDRESS2";
            public const string RS_WIFIMACADDRESS3 = "RS_WIFIMACADDRESS3";
            public const string RS_WIFIMACADDRESS4 = "RS_WIFIMACADDRESS4";
            public const string RS_WIFIMACADDRESS5 = "RS_WIFIMACADDRESS5";
            /// <summary>
            /// This is the last NodeNames entry. The class ends on an _CPS twin, just as
            /// RC_RADIOALIAS is followed by RC_RADIOALIAS_CPS.
            /// </summary>
            public const string SURC_ALIASNAME = "SURC_ALIASNAME";
            public const string SURC_ALIASNAME_CPS = "SURC_ALIASNAME_CPS";
        }
        public static partial class FieldNames
        {
            /// <summary>
            /// Most names in FieldNames repeat a NodeNames value verbatim. The only ones found here
            /// alone are RC_KPCHIRPENGUI, the nine _CPS names, RS_DEVICESERIALNUM and RS_SECVERS.
            /// </summary>
            public const string RC_KPCHIRPENGUI = "RC_KPCHIRPENGUI";
            public const string RC_SEL5RADIOID0_CPS = "RC_SEL5RADIOID0_CPS";
            public const string RC_SEL5RADIOID1_CPS = "RC_SEL5RADIOID1_CPS";
            public const string RC_SEL5RADIOID2_CPS = "RC_SEL5RADIOID2_CPS";
            public const string RC_SEL5RADIOID3_CPS = "RC_SEL5RADIOID3_CPS";
            public const string RC_SEL5RADIOID4_CPS = "RC_SEL5RADIOID4_CPS";
            public const string RC_SEL5RADIOID5_CPS = "RC_SEL5RADIOID5_CPS";
            public const string RC_SEL5RADIOID6_CPS = "RC_SEL5RADIOID6_CPS";
            public const string RC_SEL5RADIOID7_CPS = "RC_SEL5RADIOID7_CPS";
            /// <summary>
            /// This is the _CPS counterpart of NodeNames.RC_SUBSCRIBERID, which itself has no _CPS
            /// name in NodeNames.
            /// </summary>
            public const string RC_SUBSCRIBERID_CPS = "RC_SUBSCRIBERID_CPS";
            public const string RI_LPGDATE = "RI_LPGDATE";
            public const string RI_LPGDAY = "RI_LPGDAY";
            public const string RI_LPGHOUR = "RI_LPGHOUR";
            public const string RI_LPGMINUTES = "RI_LPGMINUTES";
            public const string RI_LPGMONTH = "RI_LPGMONTH";
            public const string RI_LPGYEAR = "RI_LPGYEAR";
            public const string RS_DEVICESERIALNUM = "RS_DEVICESERIALNUM";
            public const string RS_MACADDR = "RS_MACADDR";
            public const string RS_MACADDR0 = "RS_MACADDR0";
            public const string RS_MACADDR1 = "RS_MACADDR1";
            public const string RS_MACADDR2 = "RS_MACADDR2";
            public const string RS_MACADDR3 = "RS_MACADDR3";
            public const string RS_MACADDR4 = "RS_MACADDR4";
            public const string RS_MACADDR5 = "RS_MACADDR5";
            public const string RS_ORGPROGDATE = "RS_ORGPROGDATE";
            public const string RS_ORGPROGDAY = "RS_ORGPROGDAY";
            public const string RS_ORGPROGHOUR = "RS_ORGPROGHOUR";
            public const string RS_ORGPROGMINUTES = "RS_ORGPROGMINUTES";
            public const string RS_ORGPROGMONTH = "RS_ORGPROGMONTH";
            public const string RS_ORGPROGYEAR = "RS_ORGPROGYEAR";
            public const string RS_PROCID = "RS_PROCID";
            public const string RS_PROCID01_00 = "RS_PROCID01_00";
            public const string RS_PROCID01_01 = "RS_PROCID01_01";
            public const string RS_PROCID01_02 = "RS_PROCID01_02";
            public const string RS_PROCID01_03 = "RS_PROCID01_03";
            public const string RS_PROCID02_00 = "RS_PROCID02_00";
            public const string RS_PROCID02_01 = "RS_PROCID02_01";
            public const string RS_PROCID02_02 = "RS_PROCID02_02";
            public const string RS_PROCID02_03 = "RS_PROCID02_03";
            /// <summary>
            /// BLConstants.RS_SECVERS holds the same text, so both constants give one field name.
            /// </summary>
            public const string RS_SECVERS = "RS_SECVERS";
            public const string RS_WIFIMACADDRESS = "RS_WIFIMACADDRESS";
            public const string RS_WIFIMACADDRESS0 = "RS_WIFIMACADDRESS0";
            public const string RS_WIFIMACADDRESS1 = "RS_WIFIMACADDRESS1";
            public const string RS_WIFIMACADDRESS2 = "RS_WIFIMACADDRESS2";
            public const string RS_WIFIMACADDRESS3 = "RS_WIFIMACADDRESS3";
            public const string RS_WIFIMACADDRESS4 = "RS_WIFIMACADDRESS4";
            public const string RS_WIFIMACADDRESS5 = "RS_WIFIMACADDRESS5";
        }
        public static partial class RecordSetNames
        {
            /// <summary>
            /// Element.GeneralSettings holds the same text "GeneralSettings". The two must change
            /// together to keep naming one set.
            /// </summary>
            public const string GENERAL_SETTINGS = "GeneralSettings";
        }
    }
    /// <summary>Set names the converters are attached to.</summary>
    public static partial class ConverterName
    {
        /// <summary>
        /// No other constant in these classes holds the text "Network".
        /// </summary>
        public const string K_NETWORK = "Network";
    }
    /// <summary>Module (record set) names of the BL document.</summary>
    public static partial class BLModuleConst
    {
        /// <summary>
        /// Element.ConventionalPersonality holds the same text. The CP_ names in Element sit beside
        /// it.
        /// </summary>
        public const string MODULE_NAME_CONVENTIONAL_PERSONALITY = "ConventionalPersonality";
    }
    /// <summary>CP list types the list entry classifiers are keyed by.</summary>
    public static partial class ItemClassConstants
    {
        /// <summary>
        /// The classifiers are keyed by these texts. Changing a value therefore changes the key,
        /// while renaming only the constant does not. Each value is its name spelled exactly as
        /// written.
        /// </summary>
        public const string ANALOG_UCL_LIST_TYPE = "ANALOG_UCL_LIST_TYPE";
        public const string CAPACITY_PLUS_UCL_LIST_TYPE = "CAPACITY_PLUS_UCL_LIST_TYPE";
        public const string DIGITAL_UCL_LIST_TYPE = "DIGITAL_UCL_LIST_TYPE";
        public const string DMR3_CONTROL_CHANNEL_LIST_TYPE = "DMR3_CONTROL_CHANNEL_LIST_TYPE";
        public const string DMR3_FLEXIBLE_CHANNEL_LIST_TYPE = "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE";
        public const string DMR3_PERFERRED_SITE_LIST_TYPE = "DMR3_PERFERRED_SITE_LIST_TYPE";
        public const string DMR3_REVERT_CHN_LIST_TYPE = "DMR3_REVERT_CHN_LIST_TYPE";
        /// <summary>
        /// The DMR3 keys share the DMR3_ prefix and _LIST_TYPE suffix. They sort in ordinal order
        /// between DIGITAL_ and QCII_, which is the order this class keeps.
        /// </summary>
        public const string DMR3_SITE_LIST_TYPE = "DMR3_SITE_LIST_TYPE";
        public const string QCII_UCL_LIST_TYPE = "QCII_UCL_LIST_TYPE";
        public const string SLT_5_CALL_LIST_TYPE = "SLT_5_CALL_LIST_TYPE";
        public const string UCL_GLB_PHONE_NUMBER_LIST_TYPE = "UCL_GLB_PHONE_NUMBER_LIST_TYPE";
    }
    /// <summary>Field names of the entity model.</summary>
    public static partial class EntityFields
    {
        /// <summary>
        /// This class also lists its names in ordinal order. ADDITIONALCODES therefore comes before
        /// CODE below, because A sorts before C.
        /// </summary>
        public const string DMR3SYS_INACTIVITYCHECKTIMER = "DMR3SYS_INACTIVITYCHECKTIMER";
        public const string RC_ANALOGRXLEVELINGENABLED = "RC_ANALOGRXLEVELINGENABLED";
        public const string RC_DIGITALRXLEVELINGENABLED = "RC_DIGITALRXLEVELINGENABLED";
        public const string RC_GUITPT = "RC_GUITPT";
        /// <summary>
        /// RC_MANUALTIMEHOUR and RC_MANUALTIMEMINUTE are listed beside RC_VIRTUALMANUALUTCTIME at
        /// 821.
        /// </summary>
        public const string RC_MANUALTIMEHOUR = "RC_MANUALTIMEHOUR";
        public const string RC_MANUALTIMEMINUTE = "RC_MANUALTIMEMINUTE";
        public const string RC_TPTEN = "RC_TPTEN";
        public const string RC_VIRTUALMANUALUTCTIME = "RC_VIRTUALMANUALUTCTIME";
        public const string RENTALTIMER_RENTALEXTENSIONSTATUS = "RENTALTIMER_RENTALEXTENSIONSTATUS";
        public const string SURC_ANALOGVOICESCRAMBLINGADDITIONALCODES = "SURC_ANALOGVOICESCRAMBLINGADDITIONALCODES";
        public const string SURC_ANALOGVOICESCRAMBLINGCODE = "SURC_ANALOGVOICESCRAMBLINGCODE";
        public const string SURC_LCPRMBCINTVL = "SURC_LCPRMBCINTVL";
    }
    /// <summary>Field names and separators the converters share.</summary>
    public static partial class Constants
    {
        /// <summary>
        /// There are five NCSB names; none of them appears in another class here.
        /// </summary>
        public const string NCSB_ETHERNET_IP = "NCSB_ETHERNET_IP";
        public const string NCSB_STATIC_GATEWAY_IP = "NCSB_STATIC_GATEWAY_IP";
        public const string NCSB_STATIC_NTP_SERVER_IP = "NCSB_STATIC_NTP_SERVER_IP";
        public const string NCSB_STATIC_PRIMARY_DNS_SERVER_IP = "NCSB_STATIC_PRIMARY_DNS_SERVER_IP";
        public const string NCSB_STATIC_SECONDARY_DNS_SERVER_IP = "NCSB_STATIC_SECONDARY_DNS_SERVER_IP";
        /// <summary>
        /// This group is numbered without a suffix and then 2 and 3. The other NETSET groups below
        /// start from 0, so the number on each name cannot be assumed from its neighbours.
        /// </summary>
        public const string NETSET_LIPSERVERIPADDRESS = "NETSET_LIPSERVERIPADDRESS";
        public const string NETSET_LIPSERVERIPADDRESS2 = "NETSET_LIPSERVERIPADDRESS2";
        public const string NETSET_LIPSERVERIPADDRESS3 = "NETSET_LIPSERVERIPADDRESS3";
        public const string NETSET_PCFWFLG = "NETSET_PCFWFLG";
        public const string NETSET_PCFWFLGPLUS = "NETSET_PCFWFLGPLUS";
        /// <summary>
        /// This group has only the indices 0 to 3 plus an _CPS name, with no name that lacks a
        /// suffix.
        /// </summary>
        public const string NETSET_RDIPADDR0 = "NETSET_RDIPADDR0";
        public const string NETSET_RDIPADDR1 = "NETSET_RDIPADDR1";
        public const string NETSET_RDIPADDR2 = "NETSET_RDIPADDR2";
        public const string NETSET_RDIPADDR3 = "NETSET_RDIPADDR3";
        public const string NETSET_RDIPADDR_CPS = "NETSET_RDIPADDR_CPS";
        public const string NETSET_SENSORSERVERIPADDRESS = "NETSET_SENSORSERVERIPADDRESS";
        public const string NETSET_SENSORSERVERIPADDRESS0 = "NETSET_SENSORSERVERIPADDRESS0";
        public const string NETSET_SENSORSERVERIPADDRESS1 = "NETSET_SENSORSERVERIPADDRESS1";
        public const string NETSET_SENSORSERVERIPADDRESS2 = "NETSET_SENSORSERVERIPADDRESS2";
        public const string NETSET_SENSORSERVERIPADDRESS3 = "NETSET_SENSORSERVERIPADDRESS3";
        public const string NETSET_TMSGWIPADDR = "NETSET_TMSGWIPADDR";
        public const string NETSET_TMSGWIPADDR0 = "NETSET_TMSGWIPADDR0";
        public const string NETSET_TMSGWIPADDR1 = "NETSET_TMSGWIPADDR1";
        public const string NETSET_TMSGWIPADDR2 = "NETSET_TMSGWIPADDR2";
        public const string NETSET_TMSGWIPADDR3 = "NETSET_TMSGWIPADDR3";
        public const string NETSET_USBINDTRTIPADDR = "NETSET_USBINDTRTIPADDR";
        public const string NETSET_USBINDTRTIPADDR0 = "NETSET_USBINDTRTIPADDR0";
        public const string NETSET_USBINDTRTIPADDR1 = "NETSET_USBINDTRTIPADDR1";
        public const string NETSET_USBINDTRTIPADDR2 = "NETSET_USBINDTRTIPADDR2";
        public const string NETSET_USBINDTRTIPADDR3 = "NETSET_USBINDTRTIPADDR3";
        public const string NETSET_XCMPSERVERIPADDRESS = "NETSET_XCMPSERVERIPADDRESS";
        public const string NETSET_XCMPSERVERIPADDRESS0 = "NETSET_XCMPSERVERIPADDRESS0";
        public const string NETSET_XCMPSERVERIPADDRESS1 = "NETSET_XCMPSERVERIPADDRESS1";
        public const string NETSET_XCMPSERVERIPADDRESS2 = "NETSET_XCMPSERVERIPADDRESS2";
        public const string NETSET_XCMPSERVERIPADDRESS3 = "NETSET_XCMPSERVERIPADDRESS3";
        /// <summary>
        /// This is a fifth copy of "Radios"; see NodeNames.RADIOS.
        /// </summary>
        public const string RADIOS = "Radios";
        /// <summary>
        /// RC_BEACONDUR and RC_BEACONINT each have a _SUB companion that holds a different text.
        /// </summary>
        public const string RC_BEACONDUR = "RC_BEACONDUR";
        public const string RC_BEACONDUR_SUB = "RC_BEACONDUR_SUB";
        public const string RC_BEACONINT = "RC_BEACONINT";
        public const string RC_BEACONINT_SUB = "RC_BEACONINT_SUB";
        public const string RC_BTHWADDRSPPPTT = "RC_BTHWADDRSPPPTT";
        public const string RC_BTMYNAME = "RC_BTMYNAME";
        public const string RC_BTPHWADDRHSP = "RC_BTPHWADDRHSP";
        public const string RC_BTPHWADDRSPP = "RC_BTPHWADDRSPP";
        public const string RC_BTPLAINHARDWAREADDRESSSENSOR = "RC_BTPLAINHARDWAREADDRESSSENSOR";
        /// <summary>
        /// NodeNames.RC_RADIOALIAS holds the same text.
        /// </summary>
        public const string RC_RADIOALIAS = "RC_RADIOALIAS";
        /// <summary>Separator of the octets of an IP address text.</summary>
        public const char IP_DELIMITER = '.';

        /// <summary>Codeplug versions from which a converter applies.</summary>
        public static class CpsReleases
        {
            /// <summary>
            /// The value writes two-digit minor and patch parts, "16.00.00", while the name writes
            /// 16_0_0. A release added here should follow the value's form, not the name's.
            /// </summary>
            public const string FROM_16_0_0 = "16.00.00";
        }
    }
    /// <summary>Entity (top-level record set) names of the document.</summary>
    public static partial class DbConsts
    {
        /// <summary>
        /// This is another copy of "Radios", which must stay equal to the other copies to name the
        /// same set.
        /// </summary>
        public const string Entity_Radios = "Radios";
    }
    /// <summary>Names of the document elements (record sets and fields) the fix-ups of 115 touch.</summary>
    public static partial class Element
    {
        /// <summary>
        /// Names here are in ordinal, case-sensitive order. For example, CP_TXFREQ precedes
        /// CapacityPlusCalls because the uppercase P sorts before the lowercase a, and TTSRULESET_
        /// precedes TTSRULE_ because S sorts before the underscore.
        /// </summary>
        public const string AU_CALLALIAS = "AU_CALLALIAS";
        public const string AU_CALLTYPE = "AU_CALLTYPE";
        /// <summary>
        /// AU_, CAPPLUSUCL_ and DU_ each have both a CALLALIAS and a CALLTYPE name. PHNUCLELL_, QU_
        /// and S5CLDLL_ have only an alias name.
        /// </summary>
        public const string CAPPLUSUCL_CALLALIAS = "CAPPLUSUCL_CALLALIAS";
        public const string CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        /// <summary>
        /// The CFS_ names sit beside OPTIONS_CFS_CBFREQUENCY at 926, which carries a different
        /// prefix.
        /// </summary>
        public const string CFS_CAPACITYMAXADVANTAGE = "CFS_CAPACITYMAXADVANTAGE";
        public const string CFS_CAPACITYMAXCOMPREHENSIVE = "CFS_CAPACITYMAXCOMPREHENSIVE";
        public const string CFS_DGTLPHNPTC = "CFS_DGTLPHNPTC";
        public const string CFS_IPSITECON = "CFS_IPSITECON";
        public const string CFS_LCP = "CFS_LCP";
        /// <summary>
        /// The CP_ names are listed together with the ConventionalPersonality set name at 914.
        /// </summary>
        public const string CP_CBCHANNEL = "CP_CBCHANNEL";
        public const string CP_CNVPERSALIAS = "CP_CNVPERSALIAS";
        public const string CP_MTSTFCCTP1RSSITHRSHD_SUBS = "CP_MTSTFCCTP1RSSITHRSHD_SUBS";
        public const string CP_PERSTYPE = "CP_PERSTYPE";
        public const string CP_RXFREQ = "CP_RXFREQ";
        public const string CP_RXONLYEN = "CP_RXONLYEN";
        public const string CP_TALKAROUNDEN = "CP_TALKAROUNDEN";
        public const string CP_TOT = "CP_TOT";
        public const string CP_TXFREQ = "CP_TXFREQ";
        public const string CP_USELD = "CP_USELD";
        /// <summary>
        /// The call list set names are CapacityPlusCalls, DigitalCalls, FiveToneCalls, MDCCalls,
        /// PhoneCalls and QuikCallIICalls. Each is listed apart from its field names, following the
        /// ordinal order.
        /// </summary>
        public const string CapacityPlusCalls = "CapacityPlusCalls";
        public const string ContactName = "ContactName";
        public const string ConventionalPersonality = "ConventionalPersonality";
        public const string DU_CALLALIAS = "DU_CALLALIAS";
        public const string DU_CALLTYPE = "DU_CALLTYPE";
        public const string DigitalCalls = "DigitalCalls";
        public const string EnhancedPrivacyKeys = "EnhancedPrivacyKeys";
        public const string FiveToneCalls = "FiveToneCalls";
        public const string GeneralSettings = "GeneralSettings";
        public const string MDCCalls = "MDCCalls";
        public const string MENU_PHOMDIAL = "MENU_PHOMDIAL";
        public const string MENU_STLKSUB = "MENU_STLKSUB";
        public const string MENU_STSRCHSUB = "MENU_STSRCHSUB";
        public const string Menu = "Menu";
        public const string OPTIONS_CFS_CBFREQUENCY = "OPTIONS_CFS_CBFREQUENCY";
        public const string PCRContacts = "PCRContacts";
        public const string PHNUCLELL_CALLALIAS = "PHNUCLELL_CALLALIAS";
        public const string PhoneCalls = "PhoneCalls";
        public const string QU_CALLENTRYALIAS = "QU_CALLENTRYALIAS";
        public const string QuikCallIICalls = "QuikCallIICalls";
        public const string RC_OOBEFLAG = "RC_OOBEFLAG";
        /// <summary>
        /// NodeNames and FieldNames hold the same RI_LPGDATE text.
        /// </summary>
        public const string RI_LPGDATE = "RI_LPGDATE";
        public const string RI_LPGSOURCE = "RI_LPGSOURCE";
        public const string RS_RGNID = "RS_RGNID";
        /// <summary>
        /// This is the sixth constant holding "Radios".
        /// </summary>
        public const string Radios = "Radios";
        public const string S5CLDLL_5TCALLA = "S5CLDLL_5TCALLA";
        /// <summary>
        /// This value differs from SP_CNVPERCOMP by the mixed-case _Zone suffix and is held exactly
        /// as written.
        /// </summary>
        public const string SP_CNVPERCOMP = "SP_CNVPERCOMP";
        public const string SP_CNVPERCOMP_Zone = "SP_CNVPERCOMP_Zone";
        public const string ScanItems = "ScanItems";
        public const string ScanListItems = "ScanListItems";
        public const string Security = "Security";
        /// <summary>
        /// The TTSRULESET_ and TTSRULE_ fields are listed separately from the set names
        /// TextToSpeechRuleSet and TextToSpeechRuleSetCompressed at 947 and 948.
        /// </summary>
        public const string TTSRULESET_COMPRESSEDDATALENGTH = "TTSRULESET_COMPRESSEDDATALENGTH";
        public const string TTSRULESET_RULESET = "TTSRULESET_RULESET";
        public const string TTSRULE_KEY = "TTSRULE_KEY";
        public const string TTSRULE_VALUE = "TTSRULE_VALUE";
        public const string TextToSpeechRuleSet = "TextToSpeechRuleSet";
        public const string TextToSpeechRuleSetCompressed = "TextToSpeechRuleSetCompressed";
        /// <summary>
        /// There are five VA_WIFI names. The VoiceAnnouncement set name follows at 956.
        /// </summary>
        public const string VA_WIFICONNECTED = "VA_WIFICONNECTED";
        public const string VA_WIFIDISABLED = "VA_WIFIDISABLED";
        public const string VA_WIFIENABLED = "VA_WIFIENABLED";
        public const string VA_WIFIOFF = "VA_WIFIOFF";
        public const string VA_WIFION = "VA_WIFION";
        public const string VirtualRadioModel = "VirtualRadioModel";
        public const string VirtualRadioOptions = "VirtualRadioOptions";
        public const string VoiceAnnouncement = "VoiceAnnouncement";
        /// <summary>
        /// The ZP_ fields sort before the Zone and ZoneItems set names because the uppercase P is
        /// lower than the lowercase o.
        /// </summary>
        public const string ZP_PERSIT = "ZP_PERSIT";
        public const string ZP_ZONETYPE = "ZP_ZONETYPE";
        public const string Zone = "Zone";
        public const string ZoneItems = "ZoneItems";
    }
}
