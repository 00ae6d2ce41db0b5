/*
 * Gathers the string names that the constraint classes pass around: constraint kinds such as
 * Valid, Editable and PassiveValueSetter, set names such as ConventionalPersonality and Radios,
 * and hundreds of field names. It also holds a few typed constants for ProgramModes and
 * ConstraintLevel, and codeplug version strings. Most classes hold plain literals equal to their
 * member names. The rest alias members of Attri, so their values follow that class. Two classes
 * named PropName live in different namespaces, and the one in Consts forwards part of the one in
 * Constraints.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using BL.Core.Interface.Enums;

    // The names the TALVINOR constraint classes give the constraint kinds (the values of Attri),
    // set names and field names of the codeplug model. A field name's class (X.NAME, X.Id,
    // X_Type.FIELD_NAME) holds the name X of the field; a set's path class (X_Path.X) the set
    // name X; prefixes such as NODENAME_<SET>_, CONSCLASSNAME_ or TargetSetName_ name the part
    // after them.

    public static class ACCY_DATARVTCHNL_Path
    {
        /// <summary>
        /// This single member repeats its class stem, as do BR_ACCAUDIOEMPS_Path and
        /// BR_WLRVRTCI_Path.
        /// </summary>
        public const string ACCY_DATARVTCHNL = "ACCY_DATARVTCHNL";
    }

    public static class Accessories_Path
    {
        /// <summary>
        /// AC_GPIOn_ENABLEGPSREPORT exists for n = 1, 2, 3, 4, 6, 7, 8 and 10. No member names 5 or
        /// 9, so a check on those ports would need a new constant here first.
        /// </summary>
        public const string AC_GPIO10_ENABLEGPSREPORT = "AC_GPIO10_ENABLEGPSREPORT";
        public const string AC_GPIO1_ENABLEGPSREPORT = "AC_GPIO1_ENABLEGPSREPORT";
        public const string AC_GPIO2_ENABLEGPSREPORT = "AC_GPIO2_ENABLEGPSREPORT";
        public const string AC_GPIO3_ENABLEGPSREPORT = "AC_GPIO3_ENABLEGPSREPORT";
        public const string AC_GPIO4_ENABLEGPSREPORT = "AC_GPIO4_ENABLEGPSREPORT";
        public const string AC_GPIO6_ENABLEGPSREPORT = "AC_GPIO6_ENABLEGPSREPORT";
        public const string AC_GPIO7_ENABLEGPSREPORT = "AC_GPIO7_ENABLEGPSREPORT";
        public const string AC_GPIO8_ENABLEGPSREPORT = "AC_GPIO8_ENABLEGPSREPORT";
        /// <summary>
        /// The seven MBPTTCHANSELECTION_ITEM members run from 1 to 7 with no gaps.
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM1 = "MBPTTCHANSELECTION_ITEM1";
        public const string MBPTTCHANSELECTION_ITEM2 = "MBPTTCHANSELECTION_ITEM2";
        public const string MBPTTCHANSELECTION_ITEM3 = "MBPTTCHANSELECTION_ITEM3";
        public const string MBPTTCHANSELECTION_ITEM4 = "MBPTTCHANSELECTION_ITEM4";
        public const string MBPTTCHANSELECTION_ITEM5 = "MBPTTCHANSELECTION_ITEM5";
        public const string MBPTTCHANSELECTION_ITEM6 = "MBPTTCHANSELECTION_ITEM6";
        public const string MBPTTCHANSELECTION_ITEM7 = "MBPTTCHANSELECTION_ITEM7";
        public const string RC_BTANAMICGAIN = "RC_BTANAMICGAIN";
        public const string RC_BTDIGMICGAIN = "RC_BTDIGMICGAIN";
        public const string RC_EXTANLGFX = "RC_EXTANLGFX";
        public const string RC_EXTDIGFX = "RC_EXTDIGFX";
    }

    public static class BR_ACCAUDIOEMPS_Path
    {
        public const string BR_ACCAUDIOEMPS = "BR_ACCAUDIOEMPS";
    }

    public static class BR_WLRVRTCI_Path
    {
        public const string BR_WLRVRTCI = "BR_WLRVRTCI";
    }

    /// <summary>
    /// This class mixes many field prefixes (CAPPLUSESS_, CAPPLUSUCL_, CBM_, CBP_, CCI_, LCPSTLST_,
    /// SURC_, TBM_, TBP_, TP_, ZP_) and lists them in name order. Button names mostly come in
    /// LONG/SHORT pairs. TBM_ mirrors CBM_ button for button (ACCY1DOT, ACCY2DOT, ACCYNODOT, P1 to
    /// P4), while TBP_ keeps only the ACCYORG and TOP pairs.
    /// </summary>
    public static class CONSTCONSTANTS
    {
        public const string CAPPLUSESS_CAPPLUSECALLIDITEM = "CAPPLUSESS_CAPPLUSECALLIDITEM";
        public const string CAPPLUSESS_EMALRTSEL = "CAPPLUSESS_EMALRTSEL";
        public const string CAPPLUSESS_EMERINT = "CAPPLUSESS_EMERINT";
        public const string CAPPLUSESS_EMGCYALRMTYPE = "CAPPLUSESS_EMGCYALRMTYPE";
        public const string CAPPLUSESS_EMHOTMICCLCNT = "CAPPLUSESS_EMHOTMICCLCNT";
        public const string CAPPLUSESS_EMHOTMICDUR = "CAPPLUSESS_EMHOTMICDUR";
        public const string CAPPLUSESS_EMHOTMICRXDUR = "CAPPLUSESS_EMHOTMICRXDUR";
        public const string CAPPLUSESS_EMHOTMICTXDUR = "CAPPLUSESS_EMHOTMICTXDUR";
        public const string CAPPLUSESS_POLITERETRYNUM = "CAPPLUSESS_POLITERETRYNUM";
        /// <summary>
        /// These two strings are also declared in CAPPLUSUCL, SettingsModel and
        /// CommonConsDef.CONSTNAME_CAPPLUSUCL_CALLTYPE/ROUTETYPE.
        /// </summary>
        public const string CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        public const string CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
        public const string CAPPLUS_RXTG_UCLCOMP = "CAPPLUS_RXTG_UCLCOMP";
        public const string CBM_ACCY1DOTBTNLONG = "CBM_ACCY1DOTBTNLONG";
        public const string CBM_ACCY1DOTBTNSHORT = "CBM_ACCY1DOTBTNSHORT";
        public const string CBM_ACCY2DOTBTNLONG = "CBM_ACCY2DOTBTNLONG";
        public const string CBM_ACCY2DOTBTNSHORT = "CBM_ACCY2DOTBTNSHORT";
        public const string CBM_ACCYNODOTBTNLONG = "CBM_ACCYNODOTBTNLONG";
        public const string CBM_ACCYNODOTBTNSHORT = "CBM_ACCYNODOTBTNSHORT";
        public const string CBM_P1BTNLONG = "CBM_P1BTNLONG";
        public const string CBM_P1BTNSHORT = "CBM_P1BTNSHORT";
        public const string CBM_P2BTNLONG = "CBM_P2BTNLONG";
        public const string CBM_P2BTNSHORT = "CBM_P2BTNSHORT";
        public const string CBM_P3BTNLONG = "CBM_P3BTNLONG";
        public const string CBM_P3BTNSHORT = "CBM_P3BTNSHORT";
        public const string CBM_P4BTNLONG = "CBM_P4BTNLONG";
        public const string CBM_P4BTNSHORT = "CBM_P4BTNSHORT";
        /// <summary>
        /// CBP_ holds two naming styles side by side: long ACCESSORY...PRESSFUNCTION names for the
        /// 3-dot and front left/right accessory buttons, and short ACCY...BTN names for the 1-dot,
        /// 2-dot, no-dot and ORG buttons.
        /// </summary>
        public const string CBP_ACCESSORY3DOTLONGPRESSFUNCTION = "CBP_ACCESSORY3DOTLONGPRESSFUNCTION";
        public const string CBP_ACCESSORY3DOTSHORTPRESSFUNCTION = "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION";
        public const string CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION = "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION";
        public const string CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION = "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION";
        public const string CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION = "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION";
        public const string CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION = "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION";
        public const string CBP_ACCY1DOTBTNLONG = "CBP_ACCY1DOTBTNLONG";
        public const string CBP_ACCY1DOTBTNSHORT = "CBP_ACCY1DOTBTNSHORT";
        public const string CBP_ACCY2DOTBTNLONG = "CBP_ACCY2DOTBTNLONG";
        public const string CBP_ACCY2DOTBTNSHORT = "CBP_ACCY2DOTBTNSHORT";
        public const string CBP_ACCYNODOTBTNLONG = "CBP_ACCYNODOTBTNLONG";
        public const string CBP_ACCYNODOTBTNSHORT = "CBP_ACCYNODOTBTNSHORT";
        public const string CBP_ACCYORGBTNLONG = "CBP_ACCYORGBTNLONG";
        public const string CBP_ACCYORGBTNSHORT = "CBP_ACCYORGBTNSHORT";
        public const string CBP_F1BTNLONG = "CBP_F1BTNLONG";
        public const string CBP_F1BTNSHORT = "CBP_F1BTNSHORT";
        public const string CBP_F2BTNLONG = "CBP_F2BTNLONG";
        public const string CBP_F2BTNSHORT = "CBP_F2BTNSHORT";
        public const string CBP_S1BTNLONG = "CBP_S1BTNLONG";
        public const string CBP_S1BTNSHORT = "CBP_S1BTNSHORT";
        public const string CBP_S2BTNLONG = "CBP_S2BTNLONG";
        public const string CBP_S2BTNSHORT = "CBP_S2BTNSHORT";
        public const string CBP_S3BTNLONG = "CBP_S3BTNLONG";
        public const string CBP_S3BTNSHORT = "CBP_S3BTNSHORT";
        public const string CBP_TOPBTNLONG = "CBP_TOPBTNLONG";
        public const string CBP_TOPBTNSHORT = "CBP_TOPBTNSHORT";
        /// <summary>
        /// This is the only CBP_ name that is not part of a LONG/SHORT pair.
        /// </summary>
        public const string CBP_VOLUME2NDCLICKACTION = "CBP_VOLUME2NDCLICKACTION";
        public const string CCI_CAIDENTIFIER = "CCI_CAIDENTIFIER";
        public const string CCI_GUID = "CCI_GUID";
        public const string LCPSTLST_GDSRRITHSHD = "LCPSTLST_GDSRRITHSHD";
        public const string LCPSTLST_GPSONREVERTCHANNELONLY = "LCPSTLST_GPSONREVERTCHANNELONLY";
        public const string LCPSTLST_LCPPERSITERSSITHRESHOLD = "LCPSTLST_LCPPERSITERSSITHRESHOLD";
        public const string LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE = "LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE";
        public const string LCPSTLST_SITEID = "LCPSTLST_SITEID";
        public const string LCPSTLST_VAFLIT = "LCPSTLST_VAFLIT";
        public const string SURC_VOLUMEBOOST = "SURC_VOLUMEBOOST";
        public const string TBM_ACCY1DOTBTNLONG = "TBM_ACCY1DOTBTNLONG";
        public const string TBM_ACCY1DOTBTNSHORT = "TBM_ACCY1DOTBTNSHORT";
        public const string TBM_ACCY2DOTBTNLONG = "TBM_ACCY2DOTBTNLONG";
        public const string TBM_ACCY2DOTBTNSHORT = "TBM_ACCY2DOTBTNSHORT";
        public const string TBM_ACCYNODOTBTNLONG = "TBM_ACCYNODOTBTNLONG";
        public const string TBM_ACCYNODOTBTNSHORT = "TBM_ACCYNODOTBTNSHORT";
        public const string TBM_P1BTNLONG = "TBM_P1BTNLONG";
        public const string TBM_P1BTNSHORT = "TBM_P1BTNSHORT";
        public const string TBM_P2BTNLONG = "TBM_P2BTNLONG";
        public const string TBM_P2BTNSHORT = "TBM_P2BTNSHORT";
        public const string TBM_P3BTNLONG = "TBM_P3BTNLONG";
        public const string TBM_P3BTNSHORT = "TBM_P3BTNSHORT";
        public const string TBM_P4BTNLONG = "TBM_P4BTNLONG";
        public const string TBM_P4BTNSHORT = "TBM_P4BTNSHORT";
        public const string TBP_ACCYORGBTNLONG = "TBP_ACCYORGBTNLONG";
        public const string TBP_ACCYORGBTNSHORT = "TBP_ACCYORGBTNSHORT";
        public const string TBP_TOPBTNLONG = "TBP_TOPBTNLONG";
        public const string TBP_TOPBTNSHORT = "TBP_TOPBTNSHORT";
        /// <summary>
        /// TP_PERSIT has no other copy here. ZP_PERSIT is repeated in NodeName, ZoneModel,
        /// CommonConsDef.CONSTNAME_ZP_PERSIT and ZPPERSITRef.Name.
        /// </summary>
        public const string TP_PERSIT = "TP_PERSIT";
        public const string ZP_PERSIT = "ZP_PERSIT";
    }

    /// <summary>
    /// The CP_ members here also appear in Host, and several also appear in NodeName or NodeNames.
    /// </summary>
    public static class ChannelModel
    {
        public const string CP_CHANNELFRIENDLYNAME = "CP_CHANNELFRIENDLYNAME";
        public const string CP_CHNLBWDTH = "CP_CHNLBWDTH";
        public const string CP_CNIHBTSLTN = "CP_CNIHBTSLTN";
        public const string CP_CNVPERSALIAS = "CP_CNVPERSALIAS";
        public const string CP_DMR3SYSTEM = "CP_DMR3SYSTEM";
        public const string CP_EMACKEN = "CP_EMACKEN";
        public const string CP_EMALRMINDEN = "CP_EMALRMINDEN";
        public const string CP_EMCALINDEN = "CP_EMCALINDEN";
        public const string CP_EMERGENCY_CALL_DECODE_TONE_ENABLE = "CP_EMERGENCY_CALL_DECODE_TONE_ENABLE";
        public const string CP_EMSYSIT = "CP_EMSYSIT";
        public const string CP_GPSRVRTPERSIT = "CP_GPSRVRTPERSIT";
        public const string CP_LONEWORKEN = "CP_LONEWORKEN";
        public const string CP_MANDOWNPROFILEITEM = "CP_MANDOWNPROFILEITEM";
        public const string CP_PERSTYPE = "CP_PERSTYPE";
        public const string CP_TOPDISPLAYCHANNELALIASNAME = "CP_TOPDISPLAYCHANNELALIASNAME";
        public const string CP_TOT = "CP_TOT";
        public const string CP_UKPPERS = "CP_UKPPERS";
        /// <summary>
        /// Record is a plain literal, while RefSetName.Record in Consts takes Attri.RECORD. The two
        /// compare equal only if Attri.RECORD holds "Record"; nothing here ties them together.
        /// </summary>
        public const string Record = "Record";
    }

    /// <summary>
    /// The member name's prefix tells what kind of string follows. CONSCLASSNAME_ values are
    /// written in mixed case, so CONSCLASSNAME_AESKEYS is "AESKeys", not "AESKEYS". CONSTNAME_ and
    /// NODENAME_ values are upper-case field names. RECSETNAME_ values are mixed-case set names.
    /// </summary>
    public static class CommonConsDef
    {
        public const string CONSCLASSNAME_AESKEYS = "AESKeys";
        public const string CONSCLASSNAME_ANALOGCALLS = "AnalogCalls";
        public const string CONSCLASSNAME_AUTOACKNOWLEDGES = "AutoAcknowledges";
        public const string CONSCLASSNAME_BLUETOOTHSENSORFILELISTITEMS = "BluetoothSensorFileListItems";
        public const string CONSCLASSNAME_BRIDGESETTINGS = "BridgeSettings";
        public const string CONSCLASSNAME_CAPACITYPLUSCALLS = "CapacityPlusCalls";
        public const string CONSCLASSNAME_CAPACITYPLUSDATALIST = "CapacityPlusDataList";
        public const string CONSCLASSNAME_CAPACITYPLUSDATALISTITEMS = "CapacityPlusDataListItems";
        public const string CONSTNAME_CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        public const string CONSTNAME_CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
        public const string CONSTNAME_CP_RXONLYEN = "CP_RXONLYEN";
        public const string CONSTNAME_LICENSING_PROXY_AUTHORIZATION_TYPE = "LICENSING_PROXY_AUTHORIZATION_TYPE";
        public const string CONSTNAME_LICENSING_PROXY_REQUIRED = "LICENSING_PROXY_REQUIRED";
        public const string CONSTNAME_LICENSING_SERVER_ONLINE_MODE = "LICENSING_SERVER_ONLINE_MODE";
        public const string CONSTNAME_MNISNW_VOICE_LISTENER_UDP_PORT = "MNISNW_VOICE_LISTENER_UDP_PORT";
        public const string CONSTNAME_RC_DISABLEALLT = "RC_DISABLEALLT";
        public const string CONSTNAME_SURC_SENSORFEATUREENABLE = "SURC_SENSORFEATUREENABLE";
        public const string CONSTNAME_TIIUCLELL_CALLTYPE = "TIIUCLELL_CALLTYPE";
        public const string CONSTNAME_VRC_AUDIO_RECEIVE_PORT = "VRC_AUDIO_RECEIVE_PORT";
        public const string CONSTNAME_XRT_AUDIO_RECEIVE_PORT = "XRT_AUDIO_RECEIVE_PORT";
        public const string CONSTNAME_ZP_PERSIT = "ZP_PERSIT";
        /// <summary>
        /// A NODENAME_&lt;SET&gt;_ member drops its set part from the value, so
        /// NODENAME_AESKEYS_AESPRI_PKEY is just "AESPRI_PKEY". Two members under different sets can
        /// therefore hold the same string.
        /// </summary>
        public const string NODENAME_AESKEYS_AESPRI_PKEY = "AESPRI_PKEY";
        public const string NODENAME_AESKEYS_AESPRI_PKEYALIAS = "AESPRI_PKEYALIAS";
        public const string NODENAME_AESKEYS_AESPRI_PKEYID = "AESPRI_PKEYID";
        public const string NODENAME_ANALOGCALLS_TIIUCLELL_CALLALIAS = "TIIUCLELL_CALLALIAS";
        public const string NODENAME_ANALOGCALLS_TIIUCLELL_CALLID = "TIIUCLELL_CALLID";
        public const string NODENAME_AUTOACKNOWLEDGES_S5AUTOACK_RVTCHNLITEM = "S5AUTOACK_RVTCHNLITEM";
        /// <summary>
        /// This value equals CONSTNAME_LICENSING_PROXY_REQUIRED. Likewise, the BRIDGESETTINGS VRC
        /// and XRT port names below equal their CONSTNAME_ twins, so either spelling matches the
        /// same field.
        /// </summary>
        public const string NODENAME_BRIDGESETTINGS_LICENSING_PROXY_REQUIRED = "LICENSING_PROXY_REQUIRED";
        public const string NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_PASSWORD = "LICENSING_PROXY_SERVER_PASSWORD";
        public const string NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_PORT = "LICENSING_PROXY_SERVER_PORT";
        public const string NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_URL = "LICENSING_PROXY_SERVER_URL";
        public const string NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_USERNAME = "LICENSING_PROXY_SERVER_USERNAME";
        public const string NODENAME_BRIDGESETTINGS_VRC_AUDIO_RECEIVE_PORT = "VRC_AUDIO_RECEIVE_PORT";
        public const string NODENAME_BRIDGESETTINGS_XRT_AUDIO_RECEIVE_PORT = "XRT_AUDIO_RECEIVE_PORT";
        public const string NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLALIAS = "CAPPLUSUCL_CALLALIAS";
        public const string NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLPRCDTNEN = "CAPPLUSUCL_CALLPRCDTNEN";
        public const string NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CONNECTTYPE = "CAPPLUSUCL_CONNECTTYPE";
        public const string NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_RINGTYPE = "CAPPLUSUCL_RINGTYPE";
        public const string NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
        public const string NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP = "CAPPLUSUCL_TXTMSGALTTNTP";
        public const string NODENAME_CAPACITYPLUSDATALISTITEMS_DATAREVERT_PERSIT = "DATAREVERT_PERSIT";
        public const string NODENAME_CAPACITYPLUSDATALIST_DATAREVERT_SCHGPSWDSZ = "DATAREVERT_SCHGPSWDSZ";
        /// <summary>
        /// "RecSet" is also held by GenConsSetNames.RecSet, NodePath.HostNodeType_RecSet and
        /// RFModelNodeNames.RecSet. RefSetName.RecSet in Consts instead takes Attri.RECORDSET.
        /// </summary>
        public const string NODENAME_RECSET = "RecSet";
        /// <summary>
        /// Some RECSETNAME_ values equal the CONSCLASSNAME_ ones: BluetoothSensorFileListItems,
        /// CapacityPlusCalls and CapacityPlusDataList.
        /// </summary>
        public const string RECSETNAME_BLUETOOTHSENSORFILELISTITEMS = "BluetoothSensorFileListItems";
        public const string RECSETNAME_CAPACITYPLUSCALLS = "CapacityPlusCalls";
        public const string RECSETNAME_CAPACITYPLUSDATALIST = "CapacityPlusDataList";
        public const string RECSETNAME_CONVENTIONALPERSONALITY = "ConventionalPersonality";
        public const string RECSETNAME_GENERALSETTINGS = "GeneralSettings";
        public const string RECSETNAME_MNISNETWORK = "MNISNetwork";
        public const string RECSETNAME_PCRCONTACTS = "PCRContacts";
        public const string RECSETNAME_RADIOS = "Radios";
        public const string RECSETNAME_SECURITY = "Security";
        public const string RECSETNAME_SENSORSETTINGS = "SensorSettings";
        public const string RECSETNAME_VIRTUALRADIOMODEL = "VirtualRadioModel";
        public const string RECSETNAME_VIRTUALRADIOOPTIONS = "VirtualRadioOptions";
        public const string RECSETNAME_ZONE = "Zone";
        public const string RECSETNAME_ZONEITEMS = "ZoneItems";
    }

    /// <summary>
    /// ConditionGroupConst, ConsContents, ConstConstraintType, ConstraintType, MethodType,
    /// NodeAction, NodeProperty, Order, PassiveOrder and Property all spell constraint kinds as
    /// literals. PropName and the nested attribute classes at the end take them from Attri. The
    /// literal copies match those only while Attri holds the same strings.
    /// </summary>
    public static class ConditionGroupConst
    {
        public const string Editable = "Editable";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid = "Valid";
        public const string Valid_PrependValue = "Valid_PrependValue";
        public const string Valid_Record = "Valid_Record";
    }

    /// <summary>
    /// ConsContents adds RangeSection and ValueConverterToSetValue, which none of the Attri-based
    /// classes expose. Its PreCheck4SetValue is the literal text, while
    /// NodeAttribute.HostNodeConstraint.PreCheck4SetValue is Attri.PreCheckValue.
    /// </summary>
    public static class ConsContents
    {
        public const string Applicable = "Applicable";
        public const string Default = "Default";
        public const string Editable = "Editable";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string PreCheck4SetValue = "PreCheck4SetValue";
        public const string RangeSection = "RangeSection";
        public const string Valid = "Valid";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string ValueConverterToSetValue = "ValueConverterToSetValue";
        public const string Visible = "Visible";
        public const string WeakTypeTieredOut = "WeakTypeTieredOut";
    }

    public static class ConstConstraintType
    {
        public const string Default = "Default";
        public const string Editable = "Editable";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string Valid_Record = "Valid_Record";
    }

    /// <summary>
    /// The string "ConventionalPersonality" is repeated across many classes: this one,
    /// ConstraintGroup, ConventionalPersonalityModel, ConventionalPersonality_Path, Personalities,
    /// RadioFeatureScenario, RFModelNodeNames, RefByNames, RFConstants.ConstraintSettingConstants,
    /// NodePath.TargetSetName_ConventionalPersonality and
    /// CommonConsDef.RECSETNAME_CONVENTIONALPERSONALITY.
    /// </summary>
    public static class ConstraintDocumentType
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }

    public static class ConstraintGroup
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }

    /// <summary>
    /// ConstraintType is the widest literal list of kinds. It holds Max, MaxNum and
    /// RefeSetTypeList, which ConsContents does not, but lacks Default, which ConsContents has.
    /// </summary>
    public static class ConstraintType
    {
        public const string Applicable = "Applicable";
        public const string Editable = "Editable";
        public const string Max = "Max";
        public const string MaxNum = "MaxNum";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string PreCheck4SetValue = "PreCheck4SetValue";
        public const string RefeSetTypeList = "RefeSetTypeList";
        public const string Valid = "Valid";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string Valid_Record = "Valid_Record";
        public const string Visible = "Visible";
        public const string WeakTypeTieredOut = "WeakTypeTieredOut";
    }

    public static class ConventionalPersonalityModel
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }

    public static class ConventionalPersonalityNodeNames
    {
        public const string CP_RXONLYEN = "CP_RXONLYEN";
        public const string CP_SFRENABLE = "CP_SFRENABLE";
        public const string CP_TALKAROUNDEN = "CP_TALKAROUNDEN";
        public const string CP_TRANSMITINTERRUPTTYPE = "CP_TRANSMITINTERRUPTTYPE";
        public const string CP_TXSQCHTY = "CP_TXSQCHTY";
        public const string CP_XSQCHTY = "CP_XSQCHTY";
    }

    /// <summary>
    /// Despite the class name, every value is a bare field name with no path separator;
    /// CP_GPSRVRTPERSIT_Zone is the one with a mixed-case suffix.
    /// </summary>
    public static class ConventionalPersonalityXPath
    {
        public const string CP_COLORCODE = "CP_COLORCODE";
        public const string CP_DMR3Channels = "CP_DMR3Channels";
        public const string CP_DMR3Sites = "CP_DMR3Sites";
        public const string CP_GPSRVRTPERSIT = "CP_GPSRVRTPERSIT";
        public const string CP_GPSRVRTPERSIT_Zone = "CP_GPSRVRTPERSIT_Zone";
        public const string CP_INTRPTMSGDLY_RPTR = "CP_INTRPTMSGDLY_RPTR";
        public const string CP_LCPALATRM = "CP_LCPALATRM";
        public const string CP_LOCATIONDATADELIVERYMODE = "CP_LOCATIONDATADELIVERYMODE";
        public const string CP_MLTSTPSNLTIND = "CP_MLTSTPSNLTIND";
        public const string CP_OTARMODE = "CP_OTARMODE";
        public const string CP_RXFREQ = "CP_RXFREQ";
        public const string CP_RXREFFREQ = "CP_RXREFFREQ";
        public const string CP_S1SCF = "CP_S1SCF";
        public const string CP_S1SCHGPSPRWDRSV = "CP_S1SCHGPSPRWDRSV";
        public const string CP_S1SCHGPSSLTEN = "CP_S1SCHGPSSLTEN";
        public const string CP_S1SCHGPSWDSZ = "CP_S1SCHGPSWDSZ";
        public const string CP_S2SCF = "CP_S2SCF";
        public const string CP_S2SCHGPSPRWDRSV = "CP_S2SCHGPSPRWDRSV";
        public const string CP_S2SCHGPSSLTEN = "CP_S2SCHGPSSLTEN";
        public const string CP_S2SCHGPSWDSZ = "CP_S2SCHGPSWDSZ";
        public const string CP_TXCOMPUDPIPHEADEN = "CP_TXCOMPUDPIPHEADEN";
        public const string CP_TXFREQ = "CP_TXFREQ";
        public const string CP_TXREFFREQ = "CP_TXREFFREQ";
    }

    /// <summary>
    /// RecordSetName_DMR3Channels is the set name "DMR3Channels", which is a different string from
    /// the field name CP_DMR3Channels held in Host, NodeName and this file's XPath class.
    /// </summary>
    public static class ConventionalPersonality_Fields
    {
        public const string RecordSetName_DMR3Channels = "DMR3Channels";
    }

    public static class ConventionalPersonality_Path
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }

    /// <summary>
    /// Each DU_*_Type class holds one name in FIELD_NAME, following DU_CALLTYPE_Type.
    /// TALVINORCommonFieldIDs repeats all of these strings in one class, together with DU_CALLTYPE.
    /// </summary>
    public static class DU_CALLALIAS_Type
    {
        public const string FIELD_NAME = "DU_CALLALIAS";
    }

    public static class DU_CALLLSTID_Type
    {
        public const string FIELD_NAME = "DU_CALLLSTID";
    }

    public static class DU_CALLPRCDTNEN_Type
    {
        public const string FIELD_NAME = "DU_CALLPRCDTNEN";
    }

    public static class DU_CONNECTTYPE_Type
    {
        public const string FIELD_NAME = "DU_CONNECTTYPE";
    }

    public static class DU_OVCMCALL_Type
    {
        public const string FIELD_NAME = "DU_OVCMCALL";
    }

    public static class DU_RINGTYPE_Type
    {
        public const string FIELD_NAME = "DU_RINGTYPE";
    }

    public static class DU_ROUTETYPE_Type
    {
        public const string FIELD_NAME = "DU_ROUTETYPE";
    }

    public static class DU_TXTMSGALTTNTP_Type
    {
        public const string FIELD_NAME = "DU_TXTMSGALTTNTP";
    }

    /// <summary>
    /// DigitalCalls here is a set name, while the three DU_ members are field names. The same
    /// strings also appear in Field, GenConsSetNames and TALVINORCommonFieldIDs.
    /// </summary>
    public static class DigitalCallsModel
    {
        public const string DU_CALLLSTID = "DU_CALLLSTID";
        public const string DU_CALLTYPE = "DU_CALLTYPE";
        public const string DU_ROUTETYPE = "DU_ROUTETYPE";
        public const string DigitalCalls = "DigitalCalls";
    }

    /// <summary>
    /// DMR3SYS_FBASE_n and DMR3SYS_NUMBER_OF_CHANNEL_n both run from 1 to 4. A fifth entry would
    /// need a constant for each.
    /// </summary>
    public static class Field
    {
        public const string DMR3SAC_DOMAIN_ID = "DMR3SAC_DOMAIN_ID";
        public const string DMR3SAC_IPADDRESS = "DMR3SAC_IPADDRESS";
        public const string DMR3SAC_PORTNUMBER = "DMR3SAC_PORTNUMBER";
        public const string DMR3SYS_FBASE_1 = "DMR3SYS_FBASE_1";
        public const string DMR3SYS_FBASE_2 = "DMR3SYS_FBASE_2";
        public const string DMR3SYS_FBASE_3 = "DMR3SYS_FBASE_3";
        public const string DMR3SYS_FBASE_4 = "DMR3SYS_FBASE_4";
        public const string DMR3SYS_NUMBER_OF_CHANNEL_1 = "DMR3SYS_NUMBER_OF_CHANNEL_1";
        public const string DMR3SYS_NUMBER_OF_CHANNEL_2 = "DMR3SYS_NUMBER_OF_CHANNEL_2";
        public const string DMR3SYS_NUMBER_OF_CHANNEL_3 = "DMR3SYS_NUMBER_OF_CHANNEL_3";
        public const string DMR3SYS_NUMBER_OF_CHANNEL_4 = "DMR3SYS_NUMBER_OF_CHANNEL_4";
        public const string DMR3_CHAN_PLAN_BANDTYPE = "DMR3_CHAN_PLAN_BANDTYPE";
        public const string DU_CALLTYPE = "DU_CALLTYPE";
        public const string DU_ROUTETYPE = "DU_ROUTETYPE";
        public const string FLXCHANPLANLISTDLL_CHANNEL_ID = "FLXCHANPLANLISTDLL_CHANNEL_ID";
        public const string RTCAB_IPADDRESS = "RTCAB_IPADDRESS";
        public const string RXTG_DGUCLCOMP = "RXTG_DGUCLCOMP";
        public const string RXTG_RXTGLISTALIAS = "RXTG_RXTGLISTALIAS";
    }

    public static class GenConsSetNames
    {
        public const string DigitalCalls = "DigitalCalls";
        public const string RecSet = "RecSet";
    }

    public static class GeneralSettingsModel
    {
        public const string DMR3Systems = "DMR3Systems";
    }

    public static class GeneralSettings_Path
    {
        public const string GeneralSettings = "GeneralSettings";
    }

    /// <summary>
    /// Host is the longest list of CP_ names and is kept in name order. It does not hold all of
    /// them: CP_AHOYDISABLE, CP_CAPPLUSCHANNUMSLOT2, CP_OTARCKR_GUI, CP_OTARMODE,
    /// CP_PERCHANNELOTARENABLE and CP_PERSTYPE are in NodeName but not here.
    /// </summary>
    public static class Host
    {
        public const string CP_625EDMEN = "CP_625EDMEN";
        public const string CP_625EDMPRFLD = "CP_625EDMPRFLD";
        public const string CP_ADVRFAGC = "CP_ADVRFAGC";
        public const string CP_AESPRVCYIT = "CP_AESPRVCYIT";
        public const string CP_ANALOGVOICESCRAMBLINGENABLE = "CP_ANALOGVOICESCRAMBLINGENABLE";
        public const string CP_ANSYSITEM = "CP_ANSYSITEM";
        public const string CP_ARSPLUS = "CP_ARSPLUS";
        public const string CP_ARTSMODETYPE = "CP_ARTSMODETYPE";
        public const string CP_ARTSTXPRD = "CP_ARTSTXPRD";
        public const string CP_AUTHORISATION = "CP_AUTHORISATION";
        public const string CP_AUTORESETDEAUTHOR = "CP_AUTORESETDEAUTHOR";
        public const string CP_AUTORESETMODE = "CP_AUTORESETMODE";
        public const string CP_CALLBUTTON1KEYUPTEL = "CP_CALLBUTTON1KEYUPTEL";
        public const string CP_CALLBUTTON2KEYUPTEL = "CP_CALLBUTTON2KEYUPTEL";
        public const string CP_CALLBUTTON3KEYUPTEL = "CP_CALLBUTTON3KEYUPTEL";
        public const string CP_CALLBUTTON4KEYUPTEL = "CP_CALLBUTTON4KEYUPTEL";
        public const string CP_CALLBUTTON5KEYUPTEL = "CP_CALLBUTTON5KEYUPTEL";
        public const string CP_CALLBUTTON6KEYUPTEL = "CP_CALLBUTTON6KEYUPTEL";
        public const string CP_CAPPLUSBEACONINTERVAL = "CP_CAPPLUSBEACONINTERVAL";
        public const string CP_CAPPLUSCHANNUMSLOT1 = "CP_CAPPLUSCHANNUMSLOT1";
        public const string CP_CAPPLUSPREFLEV = "CP_CAPPLUSPREFLEV";
        public const string CP_CBCHANNEL = "CP_CBCHANNEL";
        public const string CP_CHNLBWDTH = "CP_CHNLBWDTH";
        public const string CP_CNIHBTSLTN = "CP_CNIHBTSLTN";
        public const string CP_CNVPERSALIAS = "CP_CNVPERSALIAS";
        public const string CP_COLORCODE = "CP_COLORCODE";
        public const string CP_CSBKDATAENABLE = "CP_CSBKDATAENABLE";
        public const string CP_CTOTRESETDURATION = "CP_CTOTRESETDURATION";
        public const string CP_CTOTTYPE = "CP_CTOTTYPE";
        public const string CP_CVFNLITEM = "CP_CVFNLITEM";
        public const string CP_DATAREVCHANLISTIT = "CP_DATAREVCHANLISTIT";
        public const string CP_DEVMEDFORINDDATACALL = "CP_DEVMEDFORINDDATACALL";
        public const string CP_DIGITALORANALOGBSI = "CP_DIGITALORANALOGBSI";
        public const string CP_DISCONTEL = "CP_DISCONTEL";
        public const string CP_DMR3Channels = "CP_DMR3Channels";
        public const string CP_DMR3SYSTEM = "CP_DMR3SYSTEM";
        public const string CP_DMR3Sites = "CP_DMR3Sites";
        public const string CP_EMACKEN = "CP_EMACKEN";
        public const string CP_EMALRMINDEN = "CP_EMALRMINDEN";
        public const string CP_EMCALINDEN = "CP_EMCALINDEN";
        public const string CP_EMPHASEL = "CP_EMPHASEL";
        public const string CP_EMSYSIT = "CP_EMSYSIT";
        public const string CP_ENCODEHOLDTIME = "CP_ENCODEHOLDTIME";
        public const string CP_ENHCPRVCYIT = "CP_ENHCPRVCYIT";
        public const string CP_FISTMICROPHONEDISABLE = "CP_FISTMICROPHONEDISABLE";
        public const string CP_GPSRVRTPERSIT = "CP_GPSRVRTPERSIT";
        public const string CP_GPSRVRTPERSIT_Zone = "CP_GPSRVRTPERSIT_Zone";
        public const string CP_HCS = "CP_HCS";
        public const string CP_HOTKEYPAD = "CP_HOTKEYPAD";
        public const string CP_IFFILTER = "CP_IFFILTER";
        public const string CP_INTRPTMSGDLY = "CP_INTRPTMSGDLY";
        public const string CP_INTRPTMSGDLY_RPTR = "CP_INTRPTMSGDLY_RPTR";
        public const string CP_LCPALATRM = "CP_LCPALATRM";
        public const string CP_LCPRPTDRWACEN = "CP_LCPRPTDRWACEN";
        public const string CP_LCPSTLSTIT = "CP_LCPSTLSTIT";
        public const string CP_LIPDATABEARERSERVICE = "CP_LIPDATABEARERSERVICE";
        public const string CP_LOCATIONDATADELIVERYMODE = "CP_LOCATIONDATADELIVERYMODE";
        public const string CP_LOCATIONPROTOCOLSELECTION = "CP_LOCATIONPROTOCOLSELECTION";
        public const string CP_LONEWORKEN = "CP_LONEWORKEN";
        public const string CP_LOSTAUDTONEINTERVAL = "CP_LOSTAUDTONEINTERVAL";
        public const string CP_MANDOWNPROFILEITEM = "CP_MANDOWNPROFILEITEM";
        public const string CP_MLTSTPSNLTIND = "CP_MLTSTPSNLTIND";
        public const string CP_MLTSTSLTEN = "CP_MLTSTSLTEN";
        public const string CP_MPT1327ENABLE = "CP_MPT1327ENABLE";
        public const string CP_MTSTFCCTP1RSSITHRSHD = "CP_MTSTFCCTP1RSSITHRSHD";
        public const string CP_MYCALLADCRTR = "CP_MYCALLADCRTR";
        public const string CP_NAIPHONEEN = "CP_NAIPHONEEN";
        public const string CP_OBTRUNKMODE = "CP_OBTRUNKMODE";
        public const string CP_OPBEN = "CP_OPBEN";
        public const string CP_OPONTICH = "CP_OPONTICH";
        public const string CP_OTABMSTATUS = "CP_OTABMSTATUS";
        public const string CP_PHONEGWEN = "CP_PHONEGWEN";
        public const string CP_PHONESYSIT = "CP_PHONESYSIT";
        public const string CP_PHYSICALCHANNELNUMBER = "CP_PHYSICALCHANNELNUMBER";
        public const string CP_PLOVERRIDE = "CP_PLOVERRIDE";
        public const string CP_PLREQDATA = "CP_PLREQDATA";
        public const string CP_PRVTCLSTPOP = "CP_PRVTCLSTPOP";
        public const string CP_PTTDEKEYTEL = "CP_PTTDEKEYTEL";
        public const string CP_PTTKEYUPMODE = "CP_PTTKEYUPMODE";
        public const string CP_PTTKEYUPTELITEM = "CP_PTTKEYUPTELITEM";
        public const string CP_RADIOIDTEL = "CP_RADIOIDTEL";
        public const string CP_RASDATAITEM = "CP_RASDATAITEM";
        public const string CP_REPEATERACCESSANDRADIOIDTEL = "CP_REPEATERACCESSANDRADIOIDTEL";
        public const string CP_REVBURST = "CP_REVBURST";
        public const string CP_RFCOMONENTROLE = "CP_RFCOMONENTROLE";
        public const string CP_RPTACID = "CP_RPTACID";
        public const string CP_RXDPLCD = "CP_RXDPLCD";
        public const string CP_RXDPLCDINDEX = "CP_RXDPLCDINDEX";
        public const string CP_RXDPLINV = "CP_RXDPLINV";
        public const string CP_RXFREQ = "CP_RXFREQ";
        public const string CP_RXONLYEN = "CP_RXONLYEN";
        public const string CP_RXREFFREQ = "CP_RXREFFREQ";
        public const string CP_RXSIGSQL = "CP_RXSIGSQL";
        public const string CP_RXSIGSYSIT = "CP_RXSIGSYSIT";
        public const string CP_RXTPLCODE = "CP_RXTPLCODE";
        public const string CP_RXTPLFREQ = "CP_RXTPLFREQ";
        public const string CP_RXTPLFREQINDEX = "CP_RXTPLFREQINDEX";
        public const string CP_SCHGPSEN = "CP_SCHGPSEN";
        public const string CP_SCHGPSWDSZ = "CP_SCHGPSWDSZ";
        public const string CP_SCNROAMLISTIT = "CP_SCNROAMLISTIT";
        public const string CP_SIDETONE = "CP_SIDETONE";
        public const string CP_SIGNALINGEMPHASIS = "CP_SIGNALINGEMPHASIS";
        public const string CP_SLTASSGMNT = "CP_SLTASSGMNT";
        public const string CP_SQUELCHLEVELSETTING = "CP_SQUELCHLEVELSETTING";
        public const string CP_SQUELCHMODE = "CP_SQUELCHMODE";
        public const string CP_SQUELCHPLUS = "CP_SQUELCHPLUS";
        public const string CP_SYSTEMCONTROLLERMODE = "CP_SYSTEMCONTROLLERMODE";
        public const string CP_TALKAROUNDEN = "CP_TALKAROUNDEN";
        public const string CP_TELEINTERSEL = "CP_TELEINTERSEL";
        public const string CP_TELEMETRYVIO1GPOLEVEL = "CP_TELEMETRYVIO1GPOLEVEL";
        public const string CP_TELEMETRYVIO2GPOLEVEL = "CP_TELEMETRYVIO2GPOLEVEL";
        public const string CP_TELEMETRYVIO3GPOLEVEL = "CP_TELEMETRYVIO3GPOLEVEL";
        public const string CP_TELEMETRYVIO4GPOLEVEL = "CP_TELEMETRYVIO4GPOLEVEL";
        public const string CP_TELEMETRYVIO5GPOLEVEL = "CP_TELEMETRYVIO5GPOLEVEL";
        public const string CP_TEXTMESSAGETYPE = "CP_TEXTMESSAGETYPE";
        public const string CP_TGLISTIT = "CP_TGLISTIT";
        public const string CP_TOCEN = "CP_TOCEN";
        public const string CP_TOT = "CP_TOT";
        public const string CP_TOTREKEYDELAY = "CP_TOTREKEYDELAY";
        public const string CP_TRTEN = "CP_TRTEN";
        public const string CP_TRUNKCHANLISTIT = "CP_TRUNKCHANLISTIT";
        public const string CP_TXADMITCRIANOTAPPLYINAUTORESET = "CP_TXADMITCRIANOTAPPLYINAUTORESET";
        public const string CP_TXCOMPUDPIPHEADEN = "CP_TXCOMPUDPIPHEADEN";
        public const string CP_TXDPLCDINDEX = "CP_TXDPLCDINDEX";
        public const string CP_TXDPLINV = "CP_TXDPLINV";
        public const string CP_TXFREQ = "CP_TXFREQ";
        public const string CP_TXINHQUKKOVRDEN = "CP_TXINHQUKKOVRDEN";
        public const string CP_TXINHXPLEN = "CP_TXINHXPLEN";
        public const string CP_TXPWR = "CP_TXPWR";
        public const string CP_TXREFFREQ = "CP_TXREFFREQ";
        public const string CP_TXSIGSYSIT = "CP_TXSIGSYSIT";
        public const string CP_TXSQCHTY = "CP_TXSQCHTY";
        public const string CP_TXTDPLCD = "CP_TXTDPLCD";
        public const string CP_TXTPLCODE = "CP_TXTPLCODE";
        public const string CP_TXTPLFREQINDEX = "CP_TXTPLFREQINDEX";
        public const string CP_TXTTPLFREQ = "CP_TXTTPLFREQ";
        public const string CP_UKPPERS = "CP_UKPPERS";
        public const string CP_UNMUTETYPE = "CP_UNMUTETYPE";
        public const string CP_UTOSCANEN = "CP_UTOSCANEN";
        public const string CP_VOICECALLINT = "CP_VOICECALLINT";
        public const string CP_VOICEPRIVACYEN = "CP_VOICEPRIVACYEN";
        public const string CP_VOXSTATE = "CP_VOXSTATE";
        public const string CP_WIRELINEMUTEGPIOINDEX = "CP_WIRELINEMUTEGPIOINDEX";
        public const string CP_XSQCHTY = "CP_XSQCHTY";
    }

    /// <summary>
    /// MethodType adds Valid_PrependValue and RefeSetTypeList to the usual kinds, and leaves out
    /// PassiveValueSetter.
    /// </summary>
    public static class MethodType
    {
        public const string Applicable = "Applicable";
        public const string Default = "Default";
        public const string Editable = "Editable";
        public const string RefeSetTypeList = "RefeSetTypeList";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string Valid_PrependValue = "Valid_PrependValue";
        public const string Visible = "Visible";
    }

    public static class MultiSiteConventionalFieldNames
    {
        public const string CP_AESPRVCYIT = "CP_AESPRVCYIT";
        public const string CP_OTARMODE = "CP_OTARMODE";
    }

    public static class Network_Path
    {
        public const string Network = "Network";
    }

    public static class NodeAction
    {
        public const string Applicable = "Applicable";
        public const string Editable = "Editable";
        public const string RangeSection = "RangeSection";
        public const string Valid = "Valid";
        public const string Valid_Record = "Valid_Record";
        public const string Visible = "Visible";
    }

    /// <summary>
    /// NodeName and NodeNames differ by one letter and hold different lists. Only some strings,
    /// such as CP_EMSYSIT, CP_GPSRVRTPERSIT, CP_GPSRVRTPERSIT_Zone and CP_SCHGPSEN, are in both, so
    /// it matters which class a caller names.
    /// </summary>
    public static class NodeName
    {
        public const string CP_AHOYDISABLE = "CP_AHOYDISABLE";
        public const string CP_CAPPLUSBEACONINTERVAL = "CP_CAPPLUSBEACONINTERVAL";
        public const string CP_CAPPLUSCHANNUMSLOT1 = "CP_CAPPLUSCHANNUMSLOT1";
        public const string CP_CAPPLUSCHANNUMSLOT2 = "CP_CAPPLUSCHANNUMSLOT2";
        public const string CP_CAPPLUSPREFLEV = "CP_CAPPLUSPREFLEV";
        public const string CP_COLORCODE = "CP_COLORCODE";
        public const string CP_DATAREVCHANLISTIT = "CP_DATAREVCHANLISTIT";
        public const string CP_DMR3Channels = "CP_DMR3Channels";
        public const string CP_DMR3Sites = "CP_DMR3Sites";
        public const string CP_EMSYSIT = "CP_EMSYSIT";
        public const string CP_FISTMICROPHONEDISABLE = "CP_FISTMICROPHONEDISABLE";
        public const string CP_GPSRVRTPERSIT = "CP_GPSRVRTPERSIT";
        public const string CP_GPSRVRTPERSIT_Zone = "CP_GPSRVRTPERSIT_Zone";
        public const string CP_HCS = "CP_HCS";
        public const string CP_IFFILTER = "CP_IFFILTER";
        public const string CP_LOCATIONDATADELIVERYMODE = "CP_LOCATIONDATADELIVERYMODE";
        public const string CP_LOSTAUDTONEINTERVAL = "CP_LOSTAUDTONEINTERVAL";
        public const string CP_MPT1327ENABLE = "CP_MPT1327ENABLE";
        public const string CP_NAIPHONEEN = "CP_NAIPHONEEN";
        public const string CP_OBTRUNKMODE = "CP_OBTRUNKMODE";
        public const string CP_OTABMSTATUS = "CP_OTABMSTATUS";
        public const string CP_OTARCKR_GUI = "CP_OTARCKR_GUI";
        public const string CP_OTARMODE = "CP_OTARMODE";
        public const string CP_PERCHANNELOTARENABLE = "CP_PERCHANNELOTARENABLE";
        public const string CP_PERSTYPE = "CP_PERSTYPE";
        public const string CP_RXFREQ = "CP_RXFREQ";
        public const string CP_RXONLYEN = "CP_RXONLYEN";
        public const string CP_RXREFFREQ = "CP_RXREFFREQ";
        public const string CP_RXTPLFREQINDEX = "CP_RXTPLFREQINDEX";
        public const string CP_S1SCF = "CP_S1SCF";
        public const string CP_S1SCHGPSPRWDRSV = "CP_S1SCHGPSPRWDRSV";
        public const string CP_S1SCHGPSSLTEN = "CP_S1SCHGPSSLTEN";
        public const string CP_S1SCHGPSWDSZ = "CP_S1SCHGPSWDSZ";
        public const string CP_S2SCF = "CP_S2SCF";
        public const string CP_S2SCHGPSPRWDRSV = "CP_S2SCHGPSPRWDRSV";
        public const string CP_S2SCHGPSSLTEN = "CP_S2SCHGPSSLTEN";
        public const string CP_S2SCHGPSWDSZ = "CP_S2SCHGPSWDSZ";
        public const string CP_SCHGPSEN = "CP_SCHGPSEN";
        public const string CP_SCHGPSWDSZ = "CP_SCHGPSWDSZ";
        public const string CP_TALKAROUNDEN = "CP_TALKAROUNDEN";
        public const string CP_TEXTMESSAGETYPE = "CP_TEXTMESSAGETYPE";
        public const string CP_TGLISTIT = "CP_TGLISTIT";
        public const string CP_TRUNKCHANLISTIT = "CP_TRUNKCHANLISTIT";
        public const string CP_TXFREQ = "CP_TXFREQ";
        public const string CP_TXREFFREQ = "CP_TXREFFREQ";
        public const string CP_TXSQCHTY = "CP_TXSQCHTY";
        public const string CP_TXTPLFREQINDEX = "CP_TXTPLFREQINDEX";
        public const string CP_XSQCHTY = "CP_XSQCHTY";
        public const string ZP_PERSIT = "ZP_PERSIT";
    }

    /// <summary>
    /// NodeNames holds a few names that appear in no other class here, such as
    /// CP_DUALSLOTDATAOPERATION and CP_MTSTFCCTP1RSSITHRSHD_SUBS.
    /// </summary>
    public static class NodeNames
    {
        public const string CP_CBCHANNEL = "CP_CBCHANNEL";
        public const string CP_DEVMEDFORINDDATACALL = "CP_DEVMEDFORINDDATACALL";
        public const string CP_DUALSLOTDATAOPERATION = "CP_DUALSLOTDATAOPERATION";
        public const string CP_EMSYSIT = "CP_EMSYSIT";
        public const string CP_GPSRVRTPERSIT = "CP_GPSRVRTPERSIT";
        public const string CP_GPSRVRTPERSIT_Zone = "CP_GPSRVRTPERSIT_Zone";
        public const string CP_INTRPTMSGDLY_RPTR = "CP_INTRPTMSGDLY_RPTR";
        public const string CP_LONEWORKEN = "CP_LONEWORKEN";
        public const string CP_MANDOWNPROFILEITEM = "CP_MANDOWNPROFILEITEM";
        public const string CP_MLTSTSLTEN = "CP_MLTSTSLTEN";
        public const string CP_MTSTFCCTP1RSSITHRSHD = "CP_MTSTFCCTP1RSSITHRSHD";
        public const string CP_MTSTFCCTP1RSSITHRSHD_SUBS = "CP_MTSTFCCTP1RSSITHRSHD_SUBS";
        public const string CP_MYCALLADCRTR = "CP_MYCALLADCRTR";
        public const string CP_SCHGPSEN = "CP_SCHGPSEN";
        public const string CP_SYSTEMCONTROLLERMODE = "CP_SYSTEMCONTROLLERMODE";
        public const string CP_TRTEN = "CP_TRTEN";
        public const string CP_TXINHXPLEN = "CP_TXINHXPLEN";
        public const string CP_TXSIGSYSIT = "CP_TXSIGSYSIT";
    }

    /// <summary>
    /// A Node_ or TargetSetName_ prefix is dropped from the value. RFModelNodeNames repeats most of
    /// the S5DECODER_ strings without a prefix, but not CALLFWACKITEM or DECTYPE.
    /// </summary>
    public static class NodePath
    {
        public const string HostNodeType_RecSet = "RecSet";
        public const string Node_S5DECODER_AUTOACKITEM = "S5DECODER_AUTOACKITEM";
        public const string Node_S5DECODER_AUTORSTSTART = "S5DECODER_AUTORSTSTART";
        public const string Node_S5DECODER_CALLANSST = "S5DECODER_CALLANSST";
        public const string Node_S5DECODER_CALLBK = "S5DECODER_CALLBK";
        public const string Node_S5DECODER_CALLFWACKITEM = "S5DECODER_CALLFWACKITEM";
        public const string Node_S5DECODER_DECSEQ1 = "S5DECODER_DECSEQ1";
        public const string Node_S5DECODER_DECSEQ2 = "S5DECODER_DECSEQ2";
        public const string Node_S5DECODER_DECSEQ3 = "S5DECODER_DECSEQ3";
        public const string Node_S5DECODER_DECTYPE = "S5DECODER_DECTYPE";
        public const string Node_S5DECODER_EXTALM = "S5DECODER_EXTALM";
        public const string Node_S5DECODER_MATCHENCTELETYPEITEM = "S5DECODER_MATCHENCTELETYPEITEM";
        public const string Node_S5DECODER_S1GRPEN = "S5DECODER_S1GRPEN";
        public const string Node_S5DECODER_S2GRPEN = "S5DECODER_S2GRPEN";
        public const string Node_S5DECODER_S3GRPEN = "S5DECODER_S3GRPEN";
        /// <summary>
        /// S5DECSTSLDLL_5TSTSNUM is also held by TALVINORCommonFieldIDs.
        /// </summary>
        public const string Node_S5DECSTSLDLL_5TSTSNUM = "S5DECSTSLDLL_5TSTSNUM";
        public const string TargetSetName_ConventionalPersonality = "ConventionalPersonality";
        public const string TargetSetName_DecoderDefinitions = "DecoderDefinitions";
        public const string TargetSetName_VirtualRadioModel = "VirtualRadioModel";
    }

    /// <summary>
    /// NodeProperty is the only literal list here with Min.
    /// </summary>
    public static class NodeProperty
    {
        public const string Applicable = "Applicable";
        public const string Default = "Default";
        public const string Editable = "Editable";
        public const string Max = "Max";
        public const string MaxNum = "MaxNum";
        public const string Min = "Min";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid = "Valid";
        /// <summary>
        /// The member name drops the underscore that the value keeps, so ValidItemValue holds
        /// "Valid_ItemValue". The same applies to ValidRecord.
        /// </summary>
        public const string ValidItemValue = "Valid_ItemValue";
        public const string ValidRecord = "Valid_Record";
        public const string Visible = "Visible";
        public const string WeakTypeTieredOut = "WeakTypeTieredOut";
    }

    public static class Order
    {
        public const string Default = "Default";
        public const string Editable = "Editable";
        public const string RangeSection = "RangeSection";
        public const string Valid = "Valid";
        public const string Valid_Record = "Valid_Record";
    }

    /// <summary>
    /// The member is named ValueSetter but holds the full "PassiveValueSetter".
    /// </summary>
    public static class PassiveOrder
    {
        public const string ValueSetter = "PassiveValueSetter";
    }

    public static class Personalities
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }

    public static class Property
    {
        public const string Editable = "Editable";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid = "Valid";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string Valid_PrependValue = "Valid_PrependValue";
    }

    /// <summary>
    /// Despite the class name, these values are field names, not values of fields.
    /// </summary>
    public static class PropertyValues
    {
        public const string CP_ARTSMODETYPE = "CP_ARTSMODETYPE";
        public const string CP_ARTSTXPRD = "CP_ARTSTXPRD";
        public const string CP_CSBKDATAENABLE = "CP_CSBKDATAENABLE";
        public const string CP_EMSYSIT = "CP_EMSYSIT";
        public const string CP_ENCODEHOLDTIME = "CP_ENCODEHOLDTIME";
        public const string CP_GPSRVRTPERSIT = "CP_GPSRVRTPERSIT";
        public const string CP_HOTKEYPAD = "CP_HOTKEYPAD";
        public const string CP_LOCATIONDATADELIVERYMODE = "CP_LOCATIONDATADELIVERYMODE";
        public const string CP_MYCALLADCRTR = "CP_MYCALLADCRTR";
        public const string CP_OPONTICH = "CP_OPONTICH";
        public const string CP_PRVTCLSTPOP = "CP_PRVTCLSTPOP";
        public const string CP_PTTDEKEYTEL = "CP_PTTDEKEYTEL";
        public const string CP_PTTKEYUPMODE = "CP_PTTKEYUPMODE";
        public const string CP_PTTKEYUPTELITEM = "CP_PTTKEYUPTELITEM";
        public const string CP_RADIOIDTEL = "CP_RADIOIDTEL";
        public const string CP_REPEATERACCESSANDRADIOIDTEL = "CP_REPEATERACCESSANDRADIOIDTEL";
        public const string CP_REVBURST = "CP_REVBURST";
        public const string CP_TALKAROUNDEN = "CP_TALKAROUNDEN";
        public const string CP_TOCEN = "CP_TOCEN";
        public const string CP_TOT = "CP_TOT";
        /// <summary>
        /// CP_TOTWRN is declared in no other class here; Host and ChannelModel stop at CP_TOT.
        /// </summary>
        public const string CP_TOTWRN = "CP_TOTWRN";
        public const string CP_TXADMITCRIANOTAPPLYINAUTORESET = "CP_TXADMITCRIANOTAPPLYINAUTORESET";
        public const string CP_TXDPLINV = "CP_TXDPLINV";
        public const string CP_TXFREQ = "CP_TXFREQ";
        public const string CP_TXINHQUKKOVRDEN = "CP_TXINHQUKKOVRDEN";
        public const string CP_TXINHXPLEN = "CP_TXINHXPLEN";
        public const string CP_TXPWR = "CP_TXPWR";
        public const string CP_TXREFFREQ = "CP_TXREFFREQ";
        public const string CP_TXSIGSYSIT = "CP_TXSIGSYSIT";
        public const string CP_TXSQCHTY = "CP_TXSQCHTY";
        public const string CP_TXTDPLCD = "CP_TXTDPLCD";
        public const string CP_TXTPLCODE = "CP_TXTPLCODE";
        public const string CP_TXTTPLFREQ = "CP_TXTTPLFREQ";
        public const string CP_UKPPERS = "CP_UKPPERS";
        public const string CP_VOICECALLINT = "CP_VOICECALLINT";
        public const string CP_VOXSTATE = "CP_VOXSTATE";
    }

    /// <summary>
    /// REF_SET, RefByNames, ReferSetName, RootModel, SettingsModel and TALVINORCommonSetNames
    /// overlap heavily on set names such as GeneralSettings, Radios, VirtualRadioModel and Zone.
    /// Each is a separate literal.
    /// </summary>
    public static class REF_SET
    {
        public const string GeneralSettings = "GeneralSettings";
        public const string Radios = "Radios";
        public const string SignalingSystems = "SignalingSystems";
        public const string VirtualRadioModel = "VirtualRadioModel";
        public const string VirtualRadioOptions = "VirtualRadioOptions";
        public const string ZoneItems = "ZoneItems";
    }

    public static class RFModelNodeNames
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
        public const string DecoderDefinitions = "DecoderDefinitions";
        public const string RecSet = "RecSet";
        public const string S5DECODER_AUTOACKITEM = "S5DECODER_AUTOACKITEM";
        public const string S5DECODER_AUTORSTSTART = "S5DECODER_AUTORSTSTART";
        public const string S5DECODER_CALLANSST = "S5DECODER_CALLANSST";
        public const string S5DECODER_CALLBK = "S5DECODER_CALLBK";
        public const string S5DECODER_DECSEQ1 = "S5DECODER_DECSEQ1";
        public const string S5DECODER_DECSEQ2 = "S5DECODER_DECSEQ2";
        public const string S5DECODER_DECSEQ3 = "S5DECODER_DECSEQ3";
        public const string S5DECODER_EXTALM = "S5DECODER_EXTALM";
        public const string S5DECODER_MATCHENCTELETYPEITEM = "S5DECODER_MATCHENCTELETYPEITEM";
        public const string S5DECODER_S1GRPEN = "S5DECODER_S1GRPEN";
        public const string S5DECODER_S2GRPEN = "S5DECODER_S2GRPEN";
        public const string S5DECODER_S3GRPEN = "S5DECODER_S3GRPEN";
        public const string VirtualRadioModel = "VirtualRadioModel";
    }

    public static class RadioFeatureScenario
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }

    /// <summary>
    /// Radios_Path mixes a field name, RC_BTFTCK, with the set name Radios.
    /// </summary>
    public static class Radios_Path
    {
        public const string RC_BTFTCK = "RC_BTFTCK";
        public const string Radios = "Radios";
    }

    public static class RecordSet_VirtualRadioOptions
    {
        public const string RecordSetName = "VirtualRadioOptions";
    }

    public static class RefByNames
    {
        public const string CapacityPlusCalls = "CapacityPlusCalls";
        public const string ConventionalPersonality = "ConventionalPersonality";
        public const string DigitalCalls = "DigitalCalls";
        public const string PCRContacts = "PCRContacts";
        public const string Radios = "Radios";
        public const string VirtualRadioModel = "VirtualRadioModel";
        public const string Zone = "Zone";
        public const string ZoneItems = "ZoneItems";
    }

    public static class ReferSetName
    {
        public const string GeneralSettings = "GeneralSettings";
        public const string Zone = "Zone";
    }

    public static class RootModel
    {
        public const string Radios = "Radios";
        public const string VirtualRadioModel = "VirtualRadioModel";
        public const string VirtualRadioOptions = "VirtualRadioOptions";
    }

    /// <summary>
    /// Set holds set names only, and each value equals its member name except TALVINORContacts.
    /// </summary>
    public static class Set
    {
        public const string DMR3AuthDataList = "DMR3AuthDataList";
        public const string DMR3FlexibleChannelPlanList = "DMR3FlexibleChannelPlanList";
        public const string DMR3Systems = "DMR3Systems";
        public const string DigitalCalls = "DigitalCalls";
        /// <summary>
        /// The member is named TALVINORContacts but its value is "PCRContacts", the same as
        /// CommonConsDef.RECSETNAME_PCRCONTACTS. Text that spells "TALVINORContacts" would not
        /// match it.
        /// </summary>
        public const string TALVINORContacts = "PCRContacts";
        public const string VirtualRadioModel = "VirtualRadioModel";
    }

    public static class SettingsModel
    {
        public const string CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        public const string CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
        public const string CapacityPlusCalls = "CapacityPlusCalls";
        public const string GeneralSettings = "GeneralSettings";
        public const string PCRContacts = "PCRContacts";
    }

    /// <summary>
    /// This class joins the DBCB_ names, which elsewhere sit in one-member classes, with the DU_
    /// names and S5DECSTSLDLL_5TSTSNUM.
    /// </summary>
    public static class TALVINORCommonFieldIDs
    {
        public const string DBCB_BACKHAULLINKMODE = "DBCB_BACKHAULLINKMODE";
        public const string DBCB_BACKHAULREPEATERTYPE = "DBCB_BACKHAULREPEATERTYPE";
        public const string DBCB_BACKHAULSITETYPE = "DBCB_BACKHAULSITETYPE";
        public const string DBCB_DROPREPEATERSPRESENT = "DBCB_DROPREPEATERSPRESENT";
        public const string DBCB_IPSCBHSITE = "DBCB_IPSCBHSITE";
        public const string DU_CALLALIAS = "DU_CALLALIAS";
        public const string DU_CALLLSTID = "DU_CALLLSTID";
        public const string DU_CALLPRCDTNEN = "DU_CALLPRCDTNEN";
        public const string DU_CALLTYPE = "DU_CALLTYPE";
        public const string DU_CONNECTTYPE = "DU_CONNECTTYPE";
        public const string DU_OVCMCALL = "DU_OVCMCALL";
        public const string DU_RINGTYPE = "DU_RINGTYPE";
        public const string DU_ROUTETYPE = "DU_ROUTETYPE";
        public const string DU_TXTMSGALTTNTP = "DU_TXTMSGALTTNTP";
        public const string S5DECSTSLDLL_5TSTSNUM = "S5DECSTSLDLL_5TSTSNUM";
    }

    /// <summary>
    /// TALVINORContacts here is again "PCRContacts", the same as Set.TALVINORContacts.
    /// </summary>
    public static class TALVINORCommonSetNames
    {
        public const string GeneralSettings = "GeneralSettings";
        public const string Radios = "Radios";
        public const string TALVINORContacts = "PCRContacts";
        public const string VirtualRadioModel = "VirtualRadioModel";
    }

    /// <summary>
    /// NAME holds the class's own name. VirtualRadioModel_Path,
    /// VirtualRadioModel_Constants.RecordSetName and many set-name classes hold the same string.
    /// </summary>
    public static class VirtualRadioModel
    {
        public const string NAME = "VirtualRadioModel";
    }

    public static class VirtualRadioModel_Path
    {
        public const string VirtualRadioModel = "VirtualRadioModel";
    }

    public static class VoiceAnnouncement_Const
    {
        public const string VoiceAnnouncementRecSetName = "VoiceAnnouncement";
    }

    public static class ZoneItems_Path
    {
        public const string ZoneItems = "ZoneItems";
    }

    /// <summary>
    /// ZoneModel mixes the field names ZP_PERSIT and ZP_ZONETYPE with Zone and ZoneItems, which
    /// match Zone_Path, ZoneItems_Path and the RECSETNAME_ members.
    /// </summary>
    public static class ZoneModel
    {
        public const string ZP_PERSIT = "ZP_PERSIT";
        public const string ZP_ZONETYPE = "ZP_ZONETYPE";
        public const string Zone = "Zone";
        public const string ZoneItems = "ZoneItems";
    }

    public static class Zone_Path
    {
        public const string Zone = "Zone";
    }

    public static class Program
    {
        /// <summary>
        /// A typed const, so All can be used wherever a ProgramModes value is expected, including
        /// attribute arguments and case labels. It always equals ProgramModes.All.
        /// </summary>
        public const ProgramModes All = ProgramModes.All;
    }

    /// <summary>
    /// Site names the External level, RecordSet and Node the Internal one.
    /// </summary>
    public static class CSConstraintLevel
    {
        /// <summary>
        /// RecordSet and Node are both ConstraintLevel.Internal, so code cannot tell them apart by
        /// value. A switch on ConstraintLevel that used both as case labels would not compile,
        /// because the labels would be duplicates.
        /// </summary>
        public const ConstraintLevel Site = ConstraintLevel.External;
        public const ConstraintLevel RecordSet = ConstraintLevel.Internal;
        public const ConstraintLevel Node = ConstraintLevel.Internal;
    }

    public static class CommonCertificateItems
    {
        public const string CONSTRL_COMMONCERTIFICATEITEMS = "CommonCertificateItems";
        /// <summary>
        /// Like PropName.Valid, PluginAttributeNames.Items.HostNode.Valid and
        /// NodeAttribute.HostNodeConstraint.Valid, this takes Attri.VALID, so all four share one
        /// value by construction.
        /// </summary>
        public const string VALID = Attri.VALID;
    }

    /// <summary>
    /// These constants are reached as NodeAttribute.HostNodeConstraint.X. Several member names
    /// differ from the Attri member behind them, so the name a caller reads is not the Attri name.
    /// </summary>
    public static class NodeAttribute
    {
        public static class HostNodeConstraint
        {
            /// <summary>
            /// AddPrecheckByType maps to Attri.ADDPRECHECKTYPE, and below it PreCheck4SetValue maps
            /// to Attri.PreCheckValue and WeakTypeTieredOut to Attri.WeakTypeStaticTieredOut.
            /// </summary>
            public const string AddPrecheckByType = Attri.ADDPRECHECKTYPE;
            public const string Applicable = Attri.APPLICABLE;
            public const string Max = Attri.MAX;
            public const string MaxNum = Attri.MAXNUM;
            public const string Min = Attri.MIN;
            public const string PreCheck4SetValue = Attri.PreCheckValue;
            public const string Valid = Attri.VALID;
            public const string Valid_PrependValue = Attri.VALID_PREPEND_VALUE;
            public const string Visible = Attri.VISIBLE;
            public const string WeakTypeTieredOut = Attri.WeakTypeStaticTieredOut;
        }
    }

    /// <summary>
    /// Three levels of nesting give paths such as PluginAttributeNames.Items.HostNode.Valid.
    /// HostNode takes only Attri values, with no literals.
    /// </summary>
    public static class PluginAttributeNames
    {
        public static class Items
        {
            public static class HostNode
            {
                public const string Applicable = Attri.APPLICABLE;
                public const string Valid = Attri.VALID;
                public const string Valid_ItemValue = Attri.VALID_ITEMVALUE;
                public const string Valid_Record = Attri.VALID_RECORD;
                public const string Visible = Attri.VISIBLE;
            }

            public static class Step
            {
                /// <summary>
                /// Step.Record is Attri.RECORD, the same source as RefSetName.Record in Consts,
                /// whereas ChannelModel.Record is the literal "Record".
                /// </summary>
                public const string Record = Attri.RECORD;
            }
        }
    }

    /// <summary>
    /// RFConstants nests two one-member classes. SignalingType.QuikCallIISystems equals
    /// RadioFeatureRefSetType.QuikCallIISystems.
    /// </summary>
    public static class RFConstants
    {
        public static class ConstraintSettingConstants
        {
            public const string ConventionalPersonality = "ConventionalPersonality";
        }

        public static class SignalingType
        {
            public const string QuikCallIISystems = "QuikCallIISystems";
        }
    }
}

namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;

    /// <summary>
    /// Every member takes an Attri value, so this class follows Attri if those strings ever change.
    /// The literal constraint-kind classes above do not follow them.
    /// </summary>
    public static class PropName
    {
        public const string ActiveValueSetter = Attri.ActiveValueSetter;
        public const string Applicable = Attri.APPLICABLE;
        public const string Default = Attri.DEFAULT;
        public const string Editable = Attri.EDITABLE;
        public const string Max = Attri.MAX;
        public const string Min = Attri.MIN;
        /// <summary>
        /// The member is spelled NewTopSetExtesion and takes Attri.NewTopRecordExtension. Callers
        /// must use this spelling.
        /// </summary>
        public const string NewTopSetExtesion = Attri.NewTopRecordExtension;
        public const string PassiveValueSetter = Attri.PassiveValueSetter;
        /// <summary>
        /// RefeSetTypeList maps to Attri.REFER_SETTYPE_LIST, which is a different spelling from the
        /// member name.
        /// </summary>
        public const string RefeSetTypeList = Attri.REFER_SETTYPE_LIST;
        public const string Valid = Attri.VALID;
        public const string Valid_ItemValue = Attri.VALID_ITEMVALUE;
        public const string Valid_PrependValue = Attri.VALID_PREPEND_VALUE;
        public const string Visible = Attri.VISIBLE;
        public const string WeakTypeTieredOut = Attri.WeakTypeStaticTieredOut;
    }
}

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The constraint kinds under the name files that alias TALVINOR.RadioFeatures.Consts write.
    /// </summary>
    public static class PropName
    {
        /// <summary>
        /// Constraints.PropName resolves because Consts sits inside TALVINOR.RadioFeatures, where
        /// Constraints names the sibling namespace. The qualifier is needed because unqualified
        /// PropName here would mean this class itself. Only six kinds are forwarded, so Applicable,
        /// Default, Min, Visible and the rest are reached only through the Constraints class.
        /// </summary>
        public const string ActiveValueSetter = Constraints.PropName.ActiveValueSetter;
        public const string Editable = Constraints.PropName.Editable;
        public const string Max = Constraints.PropName.Max;
        public const string NewTopSetExtesion = Constraints.PropName.NewTopSetExtesion;
        public const string PassiveValueSetter = Constraints.PropName.PassiveValueSetter;
        public const string Valid = Constraints.PropName.Valid;
    }
}

namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// FieldName mixes CP_ and SP_ names with WIFILISTDLL_ names.
    /// </summary>
    public static class FieldName
    {
        public const string CP_MLTSTPSNLTIND = "CP_MLTSTPSNLTIND";
        public const string CP_SCNROAMLISTIT = "CP_SCNROAMLISTIT";
        public const string SP_SCLSTTYPE = "SP_SCLSTTYPE";
        public const string WIFILISTDLL_DEVICECOMMONCERTIFICATEID = "WIFILISTDLL_DEVICECOMMONCERTIFICATEID";
        public const string WIFILISTDLL_EAPMETHODS = "WIFILISTDLL_EAPMETHODS";
        /// <summary>
        /// WIFILISTDLL_PASSWORD is the name of a field, not its content.
        /// </summary>
        public const string WIFILISTDLL_PASSWORD = "WIFILISTDLL_PASSWORD";
        public const string WIFILISTDLL_SECURITYTYPE = "WIFILISTDLL_SECURITYTYPE";
    }

    /// <summary>
    /// Codeplug versions by name: V11_00_00 is 11.00.00, ASTRO_ASR_R24_22 release 24.22.
    /// </summary>
    public static class VerConst
    {
        /// <summary>
        /// Versions are kept as text with two-digit parts. Compared as text, they order correctly
        /// only when the parts have the same number of digits: "11.00.00" sorts after "10.02.00"
        /// but before "9.00.00".
        /// </summary>
        public const string V11_00_00 = "11.00.00";
    }

    public static class VersionSignature
    {
        /// <summary>
        /// This signature has two parts, unlike VerConst's three, so the two kinds of strings
        /// cannot be compared with each other as text.
        /// </summary>
        public const string ASTRO_ASR_R24_22 = "24.22";
    }

    /// <summary>
    /// First codeplug versions of the DI2000 repeater features; no file shows the numbers, so
    /// they are numbered in order.
    /// </summary>
    public static class VersionConstants
    {
        /// <summary>
        /// Both values use the two-part form, and the second is higher.
        /// </summary>
        public const string DI2000_FIRSTVERSION = "01.00";
        public const string DI2000_VTA7000_FIRSTVERSION = "02.00";
    }
}

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The host node of a set (RecSet) and of its records (Record), and the sets RoamList and
    /// ScanItems that a scan/roam list field refers to.
    /// </summary>
    public static class RefSetName
    {
        /// <summary>
        /// These take Attri values through the full BL.Core.Interface path because this namespace
        /// block has no using directive.
        /// </summary>
        public const string RecSet = BL.Core.Interface.Attri.RECORDSET;
        public const string Record = BL.Core.Interface.Attri.RECORD;
        public const string RoamList = "RoamList";
        /// <summary>
        /// ScanItems_Fields.RecordSetName holds the same "ScanItems" string as a separate literal.
        /// </summary>
        public const string ScanItems = "ScanItems";
    }
}
