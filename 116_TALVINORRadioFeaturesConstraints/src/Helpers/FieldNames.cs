/*
 * Gives each configuration field a static class of its own that carries the field's name as a
 * string constant, so code writes ACCY_3RDPPCBLMD.NAME rather than the raw text. Every value
 * equals the name of the class that holds it, so nameof on the class yields the same text. The
 * member carrying the value is not uniform: classes use NAME, Name, Id or ItemName, and a few
 * carry two members with identical text. Since these are consts, the compiler copies the text into
 * each use site, so a changed value reaches callers only when they are rebuilt.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>The field ACCY_3RDPPCBLMD.</summary>
    internal static class ACCY_3RDPPCBLMD
    {
        /// <summary>
        /// The member is spelled NAME in capitals. Writing ACCY_3RDPPCBLMD.Name or .Id does not
        /// compile, because this class declares only NAME.
        /// </summary>
        public const string NAME = "ACCY_3RDPPCBLMD";
    }

    /// <summary>The field ACCY_DATARVTCHNL.</summary>
    internal static class ACCY_DATARVTCHNL
    {
        /// <summary>
        /// ACCY_DATARVTCHNL and ACCY_3RDPPCBLMD share the ACCY_ prefix but are unrelated static
        /// classes. They cannot be reached through a common type, so each use names its own class.
        /// </summary>
        public const string NAME = "ACCY_DATARVTCHNL";
    }

    /// <summary>The field AC_GPIO10_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO10_ENABLEGPSREPORT
    {
        /// <summary>
        /// This class comes before AC_GPIO1 because ordinal ordering compares character by
        /// character. After the shared text AC_GPIO1, the '0' of GPIO10 (code 48) sorts below the
        /// '_' of GPIO1_ (code 95).
        /// </summary>
        public const string NAME = "AC_GPIO10_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO1_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO1_ENABLEGPSREPORT
    {
        /// <summary>
        /// The GPIO number sits inside the value, between AC_GPIO and _ENABLEGPSREPORT. For
        /// example, 1 gives AC_GPIO1_ENABLEGPSREPORT and 10 gives AC_GPIO10_ENABLEGPSREPORT, so a
        /// string built with that pattern matches only when the number has no leading zeros.
        /// </summary>
        public const string NAME = "AC_GPIO1_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO2_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO2_ENABLEGPSREPORT
    {
        public const string NAME = "AC_GPIO2_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO3_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO3_ENABLEGPSREPORT
    {
        public const string NAME = "AC_GPIO3_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO4_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO4_ENABLEGPSREPORT
    {
        public const string NAME = "AC_GPIO4_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO6_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO6_ENABLEGPSREPORT
    {
        public const string NAME = "AC_GPIO6_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO7_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO7_ENABLEGPSREPORT
    {
        public const string NAME = "AC_GPIO7_ENABLEGPSREPORT";
    }

    /// <summary>The field AC_GPIO8_ENABLEGPSREPORT.</summary>
    internal static class AC_GPIO8_ENABLEGPSREPORT
    {
        public const string NAME = "AC_GPIO8_ENABLEGPSREPORT";
    }

    /// <summary>The field BRPC_DPPPRECFGCALLID.</summary>
    internal static class BRPC_DPPPRECFGCALLID
    {
        /// <summary>
        /// The BRPC_ classes expose their text as ItemName rather than NAME or Id, so a caller must
        /// use ItemName. A search across members named NAME passes over these classes.
        /// </summary>
        public const string ItemName = "BRPC_DPPPRECFGCALLID";
    }

    /// <summary>The field BRPC_DPPPRECFGCALLTYPE.</summary>
    internal static class BRPC_DPPPRECFGCALLTYPE
    {
        public const string ItemName = "BRPC_DPPPRECFGCALLTYPE";
    }

    /// <summary>The field BRPC_DPPPRECFGEN.</summary>
    internal static class BRPC_DPPPRECFGEN
    {
        /// <summary>
        /// BRPC_DPPPRECFGEN, BRPC_DPPPRECFGCALLTYPE and BRPC_DPPPRECFGCALLID share the prefix
        /// BRPC_DPPPRECFG and differ only in the trailing EN, CALLTYPE or CALLID.
        /// </summary>
        public const string ItemName = "BRPC_DPPPRECFGEN";
    }

    /// <summary>The field BRPC_PHONEALLCALLEN.</summary>
    internal static class BRPC_PHONEALLCALLEN
    {
        public const string ItemName = "BRPC_PHONEALLCALLEN";
    }

    /// <summary>The field BR_ACCAUDIOEMPS.</summary>
    internal static class BR_ACCAUDIOEMPS
    {
        /// <summary>
        /// The BR_ classes go back to NAME as the member name, unlike the BRPC_ classes just above,
        /// even though the two prefixes differ by only two letters.
        /// </summary>
        public const string NAME = "BR_ACCAUDIOEMPS";
    }

    /// <summary>The field BR_RPTRAUDIOTYPE.</summary>
    internal static class BR_RPTRAUDIOTYPE
    {
        public const string NAME = "BR_RPTRAUDIOTYPE";
    }

    /// <summary>The field BR_WLREMCONMODE.</summary>
    internal static class BR_WLREMCONMODE
    {
        public const string NAME = "BR_WLREMCONMODE";
    }

    /// <summary>The field BR_WLRVRTCI.</summary>
    internal static class BR_WLRVRTCI
    {
        public const string NAME = "BR_WLRVRTCI";
    }

    /// <summary>The field CAPPLUSESS_CAPPLUSECALLIDITEM.</summary>
    internal static class CAPPLUSESS_CAPPLUSECALLIDITEM
    {
        /// <summary>
        /// The CAPPLUSESS_ classes name their member Id; for example,
        /// CAPPLUSESS_CAPPLUSECALLIDITEM.Id yields the text CAPPLUSESS_CAPPLUSECALLIDITEM.
        /// </summary>
        public const string Id = "CAPPLUSESS_CAPPLUSECALLIDITEM";
    }

    /// <summary>The field CAPPLUSESS_EMALRTSEL.</summary>
    internal static class CAPPLUSESS_EMALRTSEL
    {
        public const string Id = "CAPPLUSESS_EMALRTSEL";
    }

    /// <summary>The field CAPPLUSESS_EMERINT.</summary>
    internal static class CAPPLUSESS_EMERINT
    {
        public const string Id = "CAPPLUSESS_EMERINT";
    }

    /// <summary>The field CAPPLUSESS_EMGCYALRMTYPE.</summary>
    internal static class CAPPLUSESS_EMGCYALRMTYPE
    {
        public const string Id = "CAPPLUSESS_EMGCYALRMTYPE";
    }

    /// <summary>The field CAPPLUSESS_EMHOTMICCLCNT.</summary>
    internal static class CAPPLUSESS_EMHOTMICCLCNT
    {
        /// <summary>
        /// The three EMHOTMIC duration names differ by the letters before DUR: EMHOTMICDUR,
        /// EMHOTMICRXDUR and EMHOTMICTXDUR. EMHOTMICCLCNT ends in CLCNT instead. A prefix test on
        /// CAPPLUSESS_EMHOTMIC matches all four.
        /// </summary>
        public const string Id = "CAPPLUSESS_EMHOTMICCLCNT";
    }

    /// <summary>The field CAPPLUSESS_EMHOTMICDUR.</summary>
    internal static class CAPPLUSESS_EMHOTMICDUR
    {
        public const string Id = "CAPPLUSESS_EMHOTMICDUR";
    }

    /// <summary>The field CAPPLUSESS_EMHOTMICRXDUR.</summary>
    internal static class CAPPLUSESS_EMHOTMICRXDUR
    {
        public const string Id = "CAPPLUSESS_EMHOTMICRXDUR";
    }

    /// <summary>The field CAPPLUSESS_EMHOTMICTXDUR.</summary>
    internal static class CAPPLUSESS_EMHOTMICTXDUR
    {
        public const string Id = "CAPPLUSESS_EMHOTMICTXDUR";
    }

    /// <summary>The field CAPPLUSESS_POLITERETRYNUM.</summary>
    internal static class CAPPLUSESS_POLITERETRYNUM
    {
        public const string Id = "CAPPLUSESS_POLITERETRYNUM";
    }

    /// <summary>The field CAPPLUS_RXTG_UCLCOMP.</summary>
    internal static class CAPPLUS_RXTG_UCLCOMP
    {
        /// <summary>
        /// CAPPLUS_RXTG_UCLCOMP starts with CAPPLUS_ and not CAPPLUSESS_, so a prefix test on
        /// CAPPLUSESS_ does not match it.
        /// </summary>
        public const string Id = "CAPPLUS_RXTG_UCLCOMP";
    }

    /// <summary>The field CBM_ACCY1DOTBTNLONG.</summary>
    internal static class CBM_ACCY1DOTBTNLONG
    {
        /// <summary>
        /// Each button has a LONG class and a SHORT class whose values differ only in that suffix.
        /// CBM_ACCY1DOTBTNLONG.Id is CBM_ACCY1DOTBTNLONG, and its partner below ends in SHORT.
        /// </summary>
        public const string Id = "CBM_ACCY1DOTBTNLONG";
    }

    /// <summary>The field CBM_ACCY1DOTBTNSHORT.</summary>
    internal static class CBM_ACCY1DOTBTNSHORT
    {
        public const string Id = "CBM_ACCY1DOTBTNSHORT";
    }

    /// <summary>The field CBM_ACCY2DOTBTNLONG.</summary>
    internal static class CBM_ACCY2DOTBTNLONG
    {
        public const string Id = "CBM_ACCY2DOTBTNLONG";
    }

    /// <summary>The field CBM_ACCY2DOTBTNSHORT.</summary>
    internal static class CBM_ACCY2DOTBTNSHORT
    {
        public const string Id = "CBM_ACCY2DOTBTNSHORT";
    }

    /// <summary>The field CBM_ACCYNODOTBTNLONG.</summary>
    internal static class CBM_ACCYNODOTBTNLONG
    {
        public const string Id = "CBM_ACCYNODOTBTNLONG";
    }

    /// <summary>The field CBM_ACCYNODOTBTNSHORT.</summary>
    internal static class CBM_ACCYNODOTBTNSHORT
    {
        public const string Id = "CBM_ACCYNODOTBTNSHORT";
    }

    /// <summary>The field CBM_P1BTNLONG.</summary>
    internal static class CBM_P1BTNLONG
    {
        /// <summary>
        /// The P1 to P4 buttons follow the same LONG and SHORT pairing, giving eight classes from
        /// CBM_P1BTNLONG to CBM_P4BTNSHORT.
        /// </summary>
        public const string Id = "CBM_P1BTNLONG";
    }

    /// <summary>The field CBM_P1BTNSHORT.</summary>
    internal static class CBM_P1BTNSHORT
    {
        public const string Id = "CBM_P1BTNSHORT";
    }

    /// <summary>The field CBM_P2BTNLONG.</summary>
    internal static class CBM_P2BTNLONG
    {
        public const string Id = "CBM_P2BTNLONG";
    }

    /// <summary>The field CBM_P2BTNSHORT.</summary>
    internal static class CBM_P2BTNSHORT
    {
        public const string Id = "CBM_P2BTNSHORT";
    }

    /// <summary>The field CBM_P3BTNLONG.</summary>
    internal static class CBM_P3BTNLONG
    {
        public const string Id = "CBM_P3BTNLONG";
    }

    /// <summary>The field CBM_P3BTNSHORT.</summary>
    internal static class CBM_P3BTNSHORT
    {
        public const string Id = "CBM_P3BTNSHORT";
    }

    /// <summary>The field CBM_P4BTNLONG.</summary>
    internal static class CBM_P4BTNLONG
    {
        public const string Id = "CBM_P4BTNLONG";
    }

    /// <summary>The field CBM_P4BTNSHORT.</summary>
    internal static class CBM_P4BTNSHORT
    {
        public const string Id = "CBM_P4BTNSHORT";
    }

    /// <summary>The field CBP_ACCY1DOTBTNLONG.</summary>
    internal static class CBP_ACCY1DOTBTNLONG
    {
        /// <summary>
        /// CBP_ repeats the accessory button names of CBM_ (ACCY1DOT, ACCY2DOT, ACCYNODOT) and adds
        /// ACCYORG. The values keep the CBP_ prefix, so CBP_ACCY1DOTBTNLONG.Id and
        /// CBM_ACCY1DOTBTNLONG.Id are different texts.
        /// </summary>
        public const string Id = "CBP_ACCY1DOTBTNLONG";
    }

    /// <summary>The field CBP_ACCY1DOTBTNSHORT.</summary>
    internal static class CBP_ACCY1DOTBTNSHORT
    {
        public const string Id = "CBP_ACCY1DOTBTNSHORT";
    }

    /// <summary>The field CBP_ACCY2DOTBTNLONG.</summary>
    internal static class CBP_ACCY2DOTBTNLONG
    {
        public const string Id = "CBP_ACCY2DOTBTNLONG";
    }

    /// <summary>The field CBP_ACCY2DOTBTNSHORT.</summary>
    internal static class CBP_ACCY2DOTBTNSHORT
    {
        public const string Id = "CBP_ACCY2DOTBTNSHORT";
    }

    /// <summary>The field CBP_ACCYNODOTBTNLONG.</summary>
    internal static class CBP_ACCYNODOTBTNLONG
    {
        public const string Id = "CBP_ACCYNODOTBTNLONG";
    }

    /// <summary>The field CBP_ACCYNODOTBTNSHORT.</summary>
    internal static class CBP_ACCYNODOTBTNSHORT
    {
        public const string Id = "CBP_ACCYNODOTBTNSHORT";
    }

    /// <summary>The field CBP_ACCYORGBTNLONG.</summary>
    internal static class CBP_ACCYORGBTNLONG
    {
        public const string Id = "CBP_ACCYORGBTNLONG";
    }

    /// <summary>The field CBP_ACCYORGBTNSHORT.</summary>
    internal static class CBP_ACCYORGBTNSHORT
    {
        public const string Id = "CBP_ACCYORGBTNSHORT";
    }

    /// <summary>The field CBP_F1BTNLONG.</summary>
    internal static class CBP_F1BTNLONG
    {
        /// <summary>
        /// The CBP_ side buttons are F1, F2, S1, S2, S3 and TOP instead of the P1 to P4 of CBM_,
        /// each again with LONG and SHORT.
        /// </summary>
        public const string Id = "CBP_F1BTNLONG";
    }

    /// <summary>The field CBP_F1BTNSHORT.</summary>
    internal static class CBP_F1BTNSHORT
    {
        public const string Id = "CBP_F1BTNSHORT";
    }

    /// <summary>The field CBP_F2BTNLONG.</summary>
    internal static class CBP_F2BTNLONG
    {
        public const string Id = "CBP_F2BTNLONG";
    }

    /// <summary>The field CBP_F2BTNSHORT.</summary>
    internal static class CBP_F2BTNSHORT
    {
        public const string Id = "CBP_F2BTNSHORT";
    }

    /// <summary>The field CBP_S1BTNLONG.</summary>
    internal static class CBP_S1BTNLONG
    {
        public const string Id = "CBP_S1BTNLONG";
    }

    /// <summary>The field CBP_S1BTNSHORT.</summary>
    internal static class CBP_S1BTNSHORT
    {
        public const string Id = "CBP_S1BTNSHORT";
    }

    /// <summary>The field CBP_S2BTNLONG.</summary>
    internal static class CBP_S2BTNLONG
    {
        public const string Id = "CBP_S2BTNLONG";
    }

    /// <summary>The field CBP_S2BTNSHORT.</summary>
    internal static class CBP_S2BTNSHORT
    {
        public const string Id = "CBP_S2BTNSHORT";
    }

    /// <summary>The field CBP_S3BTNLONG.</summary>
    internal static class CBP_S3BTNLONG
    {
        public const string Id = "CBP_S3BTNLONG";
    }

    /// <summary>The field CBP_S3BTNSHORT.</summary>
    internal static class CBP_S3BTNSHORT
    {
        public const string Id = "CBP_S3BTNSHORT";
    }

    /// <summary>The field CBP_TOPBTNLONG.</summary>
    internal static class CBP_TOPBTNLONG
    {
        public const string Id = "CBP_TOPBTNLONG";
    }

    /// <summary>The field CBP_TOPBTNSHORT.</summary>
    internal static class CBP_TOPBTNSHORT
    {
        public const string Id = "CBP_TOPBTNSHORT";
    }

    /// <summary>The field CCI_CAIDENTIFIER.</summary>
    internal static class CCI_CAIDENTIFIER
    {
        /// <summary>
        /// CCI_CAIDENTIFIER uses Id; the CP_ classes that follow switch between NAME, Id and Name
        /// from class to class.
        /// </summary>
        public const string Id = "CCI_CAIDENTIFIER";
    }

    /// <summary>The field CP_625EDMEN.</summary>
    internal static class CP_625EDMEN
    {
        /// <summary>
        /// The digits in CP_625EDMEN come after CP_, so the class name is still a valid C#
        /// identifier, since only the first character of an identifier may not be a digit.
        /// </summary>
        public const string NAME = "CP_625EDMEN";
    }

    /// <summary>The field CP_MLTSTPSNLTIND.</summary>
    internal static class CP_MLTSTPSNLTIND
    {
        public const string NAME = "CP_MLTSTPSNLTIND";
    }

    /// <summary>The field CP_PERSTYPE.</summary>
    internal static class CP_PERSTYPE
    {
        /// <summary>
        /// CP_PERSTYPE carries the same text under two members, Id and Name, and both compile to
        /// CP_PERSTYPE. Changing one without the other would give callers that use different
        /// members different names.
        /// </summary>
        public const string Id = "CP_PERSTYPE";
        public const string Name = "CP_PERSTYPE";
    }

    /// <summary>The field CP_RXONLYEN.</summary>
    internal static class CP_RXONLYEN
    {
        /// <summary>
        /// NAME and Name are distinct members because C# identifiers are case-sensitive. Both hold
        /// CP_RXONLYEN, so callers may use either and get equal strings.
        /// </summary>
        public const string NAME = "CP_RXONLYEN";
        public const string Name = "CP_RXONLYEN";
    }

    /// <summary>The field CP_SCNROAMLISTIT.</summary>
    internal static class CP_SCNROAMLISTIT
    {
        public const string NAME = "CP_SCNROAMLISTIT";
    }

    /// <summary>The field DATAREVERT_PERSIT.</summary>
    internal static class DATAREVERT_PERSIT
    {
        /// <summary>
        /// DATAREVERT_PERSIT, TP_PERSIT and ZP_PERSIT all end in _PERSIT with different prefixes. A
        /// test such as EndsWith("_PERSIT") matches all three, so telling them apart needs the full
        /// value.
        /// </summary>
        public const string Id = "DATAREVERT_PERSIT";
    }

    /// <summary>The field DATAREVERT_SCHGPSWDSZ.</summary>
    internal static class DATAREVERT_SCHGPSWDSZ
    {
        public const string Id = "DATAREVERT_SCHGPSWDSZ";
    }

    /// <summary>The field DMR3PSKDATA_TLSPSK_FLAG.</summary>
    internal static class DMR3PSKDATA_TLSPSK_FLAG
    {
        /// <summary>
        /// DMR3PSKDATA_TLSPSK_FLAG and PSKDATA_TLSPSK_FLAG below share the ItemName member and
        /// differ only by the leading DMR3. The shorter text is a suffix of the longer one, so
        /// EndsWith("PSKDATA_TLSPSK_FLAG") is true for both.
        /// </summary>
        public const string ItemName = "DMR3PSKDATA_TLSPSK_FLAG";
    }

    /// <summary>The field GPS_GPSEN.</summary>
    internal static class GPS_GPSEN
    {
        public const string Id = "GPS_GPSEN";
    }

    /// <summary>The field LCPSTLST_GDSRRITHSHD.</summary>
    internal static class LCPSTLST_GDSRRITHSHD
    {
        public const string Id = "LCPSTLST_GDSRRITHSHD";
    }

    /// <summary>The field LCPSTLST_GPSONREVERTCHANNELONLY.</summary>
    internal static class LCPSTLST_GPSONREVERTCHANNELONLY
    {
        public const string Id = "LCPSTLST_GPSONREVERTCHANNELONLY";
    }

    /// <summary>The field LCPSTLST_LCPPERSITERSSITHRESHOLD.</summary>
    internal static class LCPSTLST_LCPPERSITERSSITHRESHOLD
    {
        /// <summary>
        /// LCPSTLST_LCPPERSITERSSITHRESHOLD is a prefix of LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE
        /// below, so a StartsWith test on the shorter name also matches the ENABLE field.
        /// </summary>
        public const string Id = "LCPSTLST_LCPPERSITERSSITHRESHOLD";
    }

    /// <summary>The field LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE.</summary>
    internal static class LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE
    {
        public const string Id = "LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE";
    }

    /// <summary>The field LCPSTLST_SITEID.</summary>
    internal static class LCPSTLST_SITEID
    {
        public const string Id = "LCPSTLST_SITEID";
    }

    /// <summary>The field LCPSTLST_VAFLIT.</summary>
    internal static class LCPSTLST_VAFLIT
    {
        public const string Id = "LCPSTLST_VAFLIT";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM1.</summary>
    internal static class MBPTTCHANSELECTION_ITEM1
    {
        /// <summary>
        /// The seven MBPTTCHANSELECTION_ITEM classes differ only in the trailing digit 1 to 7. Each
        /// is its own class, so there is no indexed form; code that picks one by number must name
        /// the class, as in MBPTTCHANSELECTION_ITEM3.NAME for 3.
        /// </summary>
        public const string NAME = "MBPTTCHANSELECTION_ITEM1";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM2.</summary>
    internal static class MBPTTCHANSELECTION_ITEM2
    {
        public const string NAME = "MBPTTCHANSELECTION_ITEM2";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM3.</summary>
    internal static class MBPTTCHANSELECTION_ITEM3
    {
        public const string NAME = "MBPTTCHANSELECTION_ITEM3";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM4.</summary>
    internal static class MBPTTCHANSELECTION_ITEM4
    {
        public const string NAME = "MBPTTCHANSELECTION_ITEM4";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM5.</summary>
    internal static class MBPTTCHANSELECTION_ITEM5
    {
        public const string NAME = "MBPTTCHANSELECTION_ITEM5";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM6.</summary>
    internal static class MBPTTCHANSELECTION_ITEM6
    {
        public const string NAME = "MBPTTCHANSELECTION_ITEM6";
    }

    /// <summary>The field MBPTTCHANSELECTION_ITEM7.</summary>
    internal static class MBPTTCHANSELECTION_ITEM7
    {
        public const string NAME = "MBPTTCHANSELECTION_ITEM7";
    }

    /// <summary>The field NETSET_WIFIDNSSDFEATURE.</summary>
    internal static class NETSET_WIFIDNSSDFEATURE
    {
        /// <summary>
        /// NETSET_WIFIDNSSDFEATURE uses NAME, as do the SURC_ and WNC_ classes further down.
        /// </summary>
        public const string NAME = "NETSET_WIFIDNSSDFEATURE";
    }

    /// <summary>The field PSKDATA_PSKDATA.</summary>
    internal static class PSKDATA_PSKDATA
    {
        /// <summary>
        /// PSKDATA_PSKDATA repeats the same word before and after the underscore; the value under
        /// ItemName is exactly that text.
        /// </summary>
        public const string ItemName = "PSKDATA_PSKDATA";
    }

    /// <summary>The field PSKDATA_TLSPSK_FLAG.</summary>
    internal static class PSKDATA_TLSPSK_FLAG
    {
        public const string ItemName = "PSKDATA_TLSPSK_FLAG";
    }

    /// <summary>The field RC_BTANAMICGAIN.</summary>
    internal static class RC_BTANAMICGAIN
    {
        /// <summary>
        /// The RC_ classes here use NAME. Each analog and digital pair differs in one part of the
        /// value: BTANA against BTDIG, and EXTANLG against EXTDIG.
        /// </summary>
        public const string NAME = "RC_BTANAMICGAIN";
    }

    /// <summary>The field RC_BTDIGMICGAIN.</summary>
    internal static class RC_BTDIGMICGAIN
    {
        public const string NAME = "RC_BTDIGMICGAIN";
    }

    /// <summary>The field RC_EXTANLGFX.</summary>
    internal static class RC_EXTANLGFX
    {
        public const string NAME = "RC_EXTANLGFX";
    }

    /// <summary>The field RC_EXTDIGFX.</summary>
    internal static class RC_EXTDIGFX
    {
        public const string NAME = "RC_EXTDIGFX";
    }

    /// <summary>The field S5ENCTELEGRAM_ENCSEQ2ITEM.</summary>
    internal static class S5ENCTELEGRAM_ENCSEQ2ITEM
    {
        /// <summary>
        /// S5ENCTELEGRAM_ENCSEQ2ITEM exposes Name with only its first letter capitalised, unlike
        /// the NAME of the neighbouring classes.
        /// </summary>
        public const string Name = "S5ENCTELEGRAM_ENCSEQ2ITEM";
    }

    /// <summary>The field SURC_WIFIENABLE.</summary>
    internal static class SURC_WIFIENABLE
    {
        public const string NAME = "SURC_WIFIENABLE";
    }

    /// <summary>The field SURC_WIFIREGULATORYREGION.</summary>
    internal static class SURC_WIFIREGULATORYREGION
    {
        public const string NAME = "SURC_WIFIREGULATORYREGION";
    }

    /// <summary>The field TBM_ACCY1DOTBTNLONG.</summary>
    internal static class TBM_ACCY1DOTBTNLONG
    {
        /// <summary>
        /// TBM_ mirrors CBM_ button for button, with Id members. Only the first letter of each
        /// value changes, so TBM_P1BTNLONG.Id and CBM_P1BTNLONG.Id are different texts.
        /// </summary>
        public const string Id = "TBM_ACCY1DOTBTNLONG";
    }

    /// <summary>The field TBM_ACCY1DOTBTNSHORT.</summary>
    internal static class TBM_ACCY1DOTBTNSHORT
    {
        public const string Id = "TBM_ACCY1DOTBTNSHORT";
    }

    /// <summary>The field TBM_ACCY2DOTBTNLONG.</summary>
    internal static class TBM_ACCY2DOTBTNLONG
    {
        public const string Id = "TBM_ACCY2DOTBTNLONG";
    }

    /// <summary>The field TBM_ACCY2DOTBTNSHORT.</summary>
    internal static class TBM_ACCY2DOTBTNSHORT
    {
        public const string Id = "TBM_ACCY2DOTBTNSHORT";
    }

    /// <summary>The field TBM_ACCYNODOTBTNLONG.</summary>
    internal static class TBM_ACCYNODOTBTNLONG
    {
        public const string Id = "TBM_ACCYNODOTBTNLONG";
    }

    /// <summary>The field TBM_ACCYNODOTBTNSHORT.</summary>
    internal static class TBM_ACCYNODOTBTNSHORT
    {
        public const string Id = "TBM_ACCYNODOTBTNSHORT";
    }

    /// <summary>The field TBM_P1BTNLONG.</summary>
    internal static class TBM_P1BTNLONG
    {
        public const string Id = "TBM_P1BTNLONG";
    }

    /// <summary>The field TBM_P1BTNSHORT.</summary>
    internal static class TBM_P1BTNSHORT
    {
        public const string Id = "TBM_P1BTNSHORT";
    }

    /// <summary>The field TBM_P2BTNLONG.</summary>
    internal static class TBM_P2BTNLONG
    {
        public const string Id = "TBM_P2BTNLONG";
    }

    /// <summary>The field TBM_P2BTNSHORT.</summary>
    internal static class TBM_P2BTNSHORT
    {
        public const string Id = "TBM_P2BTNSHORT";
    }

    /// <summary>The field TBM_P3BTNLONG.</summary>
    internal static class TBM_P3BTNLONG
    {
        public const string Id = "TBM_P3BTNLONG";
    }

    /// <summary>The field TBM_P3BTNSHORT.</summary>
    internal static class TBM_P3BTNSHORT
    {
        public const string Id = "TBM_P3BTNSHORT";
    }

    /// <summary>The field TBM_P4BTNLONG.</summary>
    internal static class TBM_P4BTNLONG
    {
        public const string Id = "TBM_P4BTNLONG";
    }

    /// <summary>The field TBM_P4BTNSHORT.</summary>
    internal static class TBM_P4BTNSHORT
    {
        public const string Id = "TBM_P4BTNSHORT";
    }

    /// <summary>The field TBP_ACCYORGBTNLONG.</summary>
    internal static class TBP_ACCYORGBTNLONG
    {
        /// <summary>
        /// TBP_ has four classes, the ORG accessory and TOP buttons each with LONG and SHORT. They
        /// match the CBP_ names of the same buttons apart from the first letter.
        /// </summary>
        public const string Id = "TBP_ACCYORGBTNLONG";
    }

    /// <summary>The field TBP_ACCYORGBTNSHORT.</summary>
    internal static class TBP_ACCYORGBTNSHORT
    {
        public const string Id = "TBP_ACCYORGBTNSHORT";
    }

    /// <summary>The field TBP_TOPBTNLONG.</summary>
    internal static class TBP_TOPBTNLONG
    {
        public const string Id = "TBP_TOPBTNLONG";
    }

    /// <summary>The field TBP_TOPBTNSHORT.</summary>
    internal static class TBP_TOPBTNSHORT
    {
        public const string Id = "TBP_TOPBTNSHORT";
    }

    /// <summary>The field TEL_HEADER.</summary>
    internal static class TEL_HEADER
    {
        /// <summary>
        /// The TEL_ classes use Name, in mixed case, for their value.
        /// </summary>
        public const string Name = "TEL_HEADER";
    }

    /// <summary>The field TEL_IOCONFIG.</summary>
    internal static class TEL_IOCONFIG
    {
        public const string Name = "TEL_IOCONFIG";
    }

    /// <summary>The field TEL_MODETYPE.</summary>
    internal static class TEL_MODETYPE
    {
        public const string Name = "TEL_MODETYPE";
    }

    /// <summary>The field TP_PERSIT.</summary>
    internal static class TP_PERSIT
    {
        /// <summary>
        /// TP_PERSIT differs from ZP_PERSIT further down only in its first letter.
        /// </summary>
        public const string Id = "TP_PERSIT";
    }

    /// <summary>The field VAC_ANNOUNCEMENTTYPE.</summary>
    internal static class VAC_ANNOUNCEMENTTYPE
    {
        /// <summary>
        /// ConstraintConsts also declares a const named VAC_ANNOUNCEMENTTYPE with the same text.
        /// Inside that class the simple name binds to the const, so VAC_ANNOUNCEMENTTYPE.Id written
        /// there refers to a member of a string and does not compile; this class must be written
        /// with its namespace.
        /// </summary>
        public const string Id = "VAC_ANNOUNCEMENTTYPE";
    }

    /// <summary>The field WNC_COUNTRY_CODE.</summary>
    internal static class WNC_COUNTRY_CODE
    {
        /// <summary>
        /// Each WNC_ class holds one network setting name under NAME. The address-like ones, such
        /// as WNC_DEFAULTGATEWAY, WNC_STATICIPADDRESS and WNC_SUBNETMASK, hold only the field name,
        /// not an address.
        /// </summary>
        public const string NAME = "WNC_COUNTRY_CODE";
    }

    /// <summary>The field WNC_DEFAULTGATEWAY.</summary>
    internal static class WNC_DEFAULTGATEWAY
    {
        public const string NAME = "WNC_DEFAULTGATEWAY";
    }

    /// <summary>The field WNC_DHCPCLIENTENABLE.</summary>
    internal static class WNC_DHCPCLIENTENABLE
    {
        public const string NAME = "WNC_DHCPCLIENTENABLE";
    }

    /// <summary>The field WNC_DNSSDADDRESS.</summary>
    internal static class WNC_DNSSDADDRESS
    {
        public const string NAME = "WNC_DNSSDADDRESS";
    }

    /// <summary>The field WNC_DNSSDPORT.</summary>
    internal static class WNC_DNSSDPORT
    {
        public const string NAME = "WNC_DNSSDPORT";
    }

    /// <summary>The field WNC_ENABLE80211D.</summary>
    internal static class WNC_ENABLE80211D
    {
        public const string NAME = "WNC_ENABLE80211D";
    }

    /// <summary>The field WNC_PRIMARYDNSSERVER.</summary>
    internal static class WNC_PRIMARYDNSSERVER
    {
        public const string NAME = "WNC_PRIMARYDNSSERVER";
    }

    /// <summary>The field WNC_RANDOMIZEMACADDRESSENABLED.</summary>
    internal static class WNC_RANDOMIZEMACADDRESSENABLED
    {
        public const string NAME = "WNC_RANDOMIZEMACADDRESSENABLED";
    }

    /// <summary>The field WNC_SECONDARYDNSSERVER.</summary>
    internal static class WNC_SECONDARYDNSSERVER
    {
        public const string NAME = "WNC_SECONDARYDNSSERVER";
    }

    /// <summary>The field WNC_STATICIPADDRESS.</summary>
    internal static class WNC_STATICIPADDRESS
    {
        public const string NAME = "WNC_STATICIPADDRESS";
    }

    /// <summary>The field WNC_SUBNETMASK.</summary>
    internal static class WNC_SUBNETMASK
    {
        public const string NAME = "WNC_SUBNETMASK";
    }

    /// <summary>The field ZP_PERSIT.</summary>
    internal static class ZP_PERSIT
    {
        /// <summary>
        /// ZP_PERSIT holds its text under both Id and NAME. ConstFieldName in the Consts namespace
        /// has a member ZP_PERSIT with the same text; that is a const inside a class, not a type,
        /// so a file using both namespaces still resolves ZP_PERSIT.Id to this class.
        /// </summary>
        public const string Id = "ZP_PERSIT";
        public const string NAME = "ZP_PERSIT";
    }

    /// <summary>The field ZP_ZONEALIAS.</summary>
    internal static class ZP_ZONEALIAS
    {
        public const string NAME = "ZP_ZONEALIAS";
    }

    /// <summary>The field ZP_ZONEFRIENDLYNAME.</summary>
    internal static class ZP_ZONEFRIENDLYNAME
    {
        public const string NAME = "ZP_ZONEFRIENDLYNAME";
    }

    /// <summary>The field ZP_ZONETYPE.</summary>
    internal static class ZP_ZONETYPE
    {
        public const string NAME = "ZP_ZONETYPE";
    }

    /// <summary>The field ZP_ZVFNLITEM.</summary>
    internal static class ZP_ZVFNLITEM
    {
        /// <summary>
        /// Like the other ZP_ classes except ZP_PERSIT, ZP_ZVFNLITEM has only NAME.
        /// </summary>
        public const string NAME = "ZP_ZVFNLITEM";
    }
}
