/*
 * Declares string constants as compile-time const fields on a static class, with no methods, state
 * or required order of calls. Most values spell out their own identifier exactly. Several do not,
 * so any match against stored text depends on the quoted value and not on the constant's name.
 * Many names come in runs that differ only in trailing digits, and two values are composite format
 * strings that need an index filled in.
 */
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.Const
{
    /// <summary>
    /// A static class cannot be instantiated or inherited. Because every member is const, the C#
    /// compiler copies each value into every referencing assembly at build time. An edited value
    /// therefore reaches those assemblies only after they are rebuilt, and until then they keep
    /// comparing against the old text.
    /// </summary>
    public static class TALVINORFieldsConstants
    {
        /// <summary>
        /// Renaming one of these identifiers without editing its quoted value changes no text. The
        /// quoted value is what ends up in any data built from it. Under the default ordinal
        /// equality of System.String it is also matched case-sensitively, so "cp_arsen" is not
        /// equal to CP_ARSEN.
        /// </summary>
        public const String CP_ARSEN = "CP_ARSEN";
        public const String CP_RGSTONRMG = "CP_RGSTONRMG";
        public const String CP_SQCHSET = "CP_SQCHSET";
        public const String CP_REPEATERSQUELCHSETTING = "CP_REPEATERSQUELCHSETTING";
        /// <summary>
        /// RS_SERIALNUM and RS_CYPHERSERIALNUM are two separate strings with no shared prefix
        /// beyond RS_. A lookup by one never returns data stored under the other.
        /// </summary>
        public const String RS_SERIALNUM = "RS_SERIALNUM";
        public const String RS_CYPHERSERIALNUM = "RS_CYPHERSERIALNUM";
        public const String DSS_RMOTTXTMR = "DSS_RMOTTXTMR";
        public const String PRISVC_PKEY = "PRISVC_PKEY";
        /// <summary>
        /// The RS_ version names form a trio that differs only in MAJ, MID and MIN. The same
        /// three-way split recurs later as RI_…APPVERS and RAI_…SECVERS, so code that walks one
        /// trio can reuse the same three stems for the others.
        /// </summary>
        public const String RS_MAJSECVERS = "RS_MAJSECVERS";
        public const String RS_MIDSECVERS = "RS_MIDSECVERS";
        public const String RS_MINSECVERS = "RS_MINSECVERS";
        public const String CP_STSRCHLSTIT = "CP_STSRCHLSTIT";
        public const String CP_SCANPERSLISTIT = "CP_SCANPERSLISTIT";
        public const String CP_OTARCKR = "CP_OTARCKR";
        /// <summary>
        /// These five names end in YEAR, MONTH, DAY, HOUR and MINUTES, with no seconds member. The
        /// RS_ORGPROG group below repeats the same five endings, so both groups have the same
        /// number of parts.
        /// </summary>
        public const String RI_LPGYEAR = "RI_LPGYEAR";
        public const String RI_LPGMONTH = "RI_LPGMONTH";
        public const String RI_LPGDAY = "RI_LPGDAY";
        public const String RI_LPGHOUR = "RI_LPGHOUR";
        public const String RI_LPGMINUTES = "RI_LPGMINUTES";
        /// <summary>
        /// Shares the five endings of the RI_LPG group, but under the RS_ORGPROG stem. Code
        /// handling both groups must switch stems and keep the endings; for example, the hour part
        /// is RS_ORGPROGHOUR here and RI_LPGHOUR above.
        /// </summary>
        public const String RS_ORGPROGYEAR = "RS_ORGPROGYEAR";
        public const String RS_ORGPROGMONTH = "RS_ORGPROGMONTH";
        public const String RS_ORGPROGDAY = "RS_ORGPROGDAY";
        public const String RS_ORGPROGHOUR = "RS_ORGPROGHOUR";
        public const String RS_ORGPROGMINUTES = "RS_ORGPROGMINUTES";
        /// <summary>
        /// RC_NOISESUPPRESSORSINCPLUS and RC_AINOISESUPPRESSOR share the NOISESUPPRESSOR text in
        /// different positions. A prefix or suffix search on that word alone would therefore miss
        /// one of them.
        /// </summary>
        public const String RC_DVSINSEN = "RC_DVSINSEN";
        public const String RC_NOISESUPPRESSORSINCPLUS = "RC_NOISESUPPRESSORSINCPLUS";
        public const String RC_AINOISESUPPRESSOR = "RC_AINOISESUPPRESSOR";
        public const String RI_MAJAPPVERS = "RI_MAJAPPVERS";
        public const String RI_MIDAPPVERS = "RI_MIDAPPVERS";
        public const String RI_MINAPPVERS = "RI_MINAPPVERS";
        /// <summary>
        /// This is the first run suffixed 0 to 3, giving one name per index from 0 through 3.
        /// Appending an index to the stem MTST_MTSTSUBMASK reaches a declared value only for those
        /// four digits; index 4 gives MTST_MTSTSUBMASK4, which this class does not declare.
        /// </summary>
        public const String MTST_MTSTSUBMASK0 = "MTST_MTSTSUBMASK0";
        public const String MTST_MTSTSUBMASK1 = "MTST_MTSTSUBMASK1";
        public const String MTST_MTSTSUBMASK2 = "MTST_MTSTSUBMASK2";
        public const String MTST_MTSTSUBMASK3 = "MTST_MTSTSUBMASK3";
        /// <summary>
        /// Same four-index layout as the MTST run just above, but under its own stem.
        /// NCSB_STATIC_SUBNET_MASK2 and MTST_MTSTSUBMASK2 are unrelated strings despite sharing the
        /// index.
        /// </summary>
        public const String NCSB_STATIC_SUBNET_MASK0 = "NCSB_STATIC_SUBNET_MASK0";
        public const String NCSB_STATIC_SUBNET_MASK1 = "NCSB_STATIC_SUBNET_MASK1";
        public const String NCSB_STATIC_SUBNET_MASK2 = "NCSB_STATIC_SUBNET_MASK2";
        public const String NCSB_STATIC_SUBNET_MASK3 = "NCSB_STATIC_SUBNET_MASK3";
        /// <summary>
        /// These two groups of five use the short endings Y, M, D, H and MIN, not the spelled-out
        /// YEAR to MINUTES of the RI_LPG group. Endings built for one group will not produce names
        /// in the other. The RAI_LPD and RAI_LTD stems differ only in their fourth-from-last
        /// letter.
        /// </summary>
        public const String RAI_LPDY = "RAI_LPDY";
        public const String RAI_LPDM = "RAI_LPDM";
        public const String RAI_LPDD = "RAI_LPDD";
        public const String RAI_LPDH = "RAI_LPDH";
        public const String RAI_LPDMIN = "RAI_LPDMIN";
        public const String RAI_LTDY = "RAI_LTDY";
        public const String RAI_LTDM = "RAI_LTDM";
        public const String RAI_LTDD = "RAI_LTDD";
        public const String RAI_LTDH = "RAI_LTDH";
        public const String RAI_LTDMIN = "RAI_LTDMIN";
        /// <summary>
        /// A third version trio, parallel to the RS_ ones above, under the RAI_ prefix. The values
        /// are distinct, so RAI_MAJSECVERS and RS_MAJSECVERS never compare equal.
        /// </summary>
        public const String RAI_MAJSECVERS = "RAI_MAJSECVERS";
        public const String RAI_MIDSECVERS = "RAI_MIDSECVERS";
        public const String RAI_MINSECVERS = "RAI_MINSECVERS";
        /// <summary>
        /// Another run indexed 0 to 3. The stem GPS_LOCUPDDEST has no unsuffixed partner in this
        /// class.
        /// </summary>
        public const String GPS_LOCUPDDEST0 = "GPS_LOCUPDDEST0";
        public const String GPS_LOCUPDDEST1 = "GPS_LOCUPDDEST1";
        public const String GPS_LOCUPDDEST2 = "GPS_LOCUPDDEST2";
        public const String GPS_LOCUPDDEST3 = "GPS_LOCUPDDEST3";
        /// <summary>
        /// RC_TPTEN and RC_ANLGTPTEN differ only by the ANLG infix; the same infix marks
        /// BR_ANLGRXOLEN below. A search for names containing TPTEN matches both of the first two.
        /// </summary>
        public const String RC_TPTEN = "RC_TPTEN";
        public const String RC_ANLGTPTEN = "RC_ANLGTPTEN";
        public const String RC_EMERSLALM = "RC_EMERSLALM";
        public const String RC_SLTEMERUNM = "RC_SLTEMERUNM";
        public const String BR_DVE = "BR_DVE";
        public const String BR_DVSR = "BR_DVSR";
        public const String BR_ANLGRXOLEN = "BR_ANLGRXOLEN";
        /// <summary>
        /// Both names share the long TRKPAGTGFLELL_FSTG stem and differ only in the ending EN
        /// versus SFPEN. EN alone is a suffix of both, so an EndsWith("EN") test cannot tell them
        /// apart.
        /// </summary>
        public const String TRKPAGTGFLELL_FSTGEN = "TRKPAGTGFLELL_FSTGEN";
        public const String TRKPAGTGFLELL_FSTGSFPEN = "TRKPAGTGFLELL_FSTGSFPEN";
        /// <summary>
        /// The unsuffixed NETSET_RDIPADDR sits beside the four suffixed forms that follow. All five
        /// are distinct strings, so data stored under the unsuffixed name is never found by a
        /// lookup using a suffixed one, or the other way round. NETSET_RDPORT has no suffixed
        /// forms.
        /// </summary>
        public const String NETSET_RDIPADDR = "NETSET_RDIPADDR";
        public const String NETSET_RDPORT = "NETSET_RDPORT";
        public const String NETSET_RDIPADDR0 = "NETSET_RDIPADDR0";
        public const String NETSET_RDIPADDR1 = "NETSET_RDIPADDR1";
        public const String NETSET_RDIPADDR2 = "NETSET_RDIPADDR2";
        public const String NETSET_RDIPADDR3 = "NETSET_RDIPADDR3";
        /// <summary>
        /// From here on the NETSET_ block is a series of 0-to-3 runs under different stems
        /// (ROUTIPADDR, ACCEIPADDR, RDSUBMASK, ACCESUBMASK, BTLKIPADDR, BTRMIPADDR). Any stem plus
        /// one digit from 0 to 3 yields a declared value.
        /// </summary>
        public const String NETSET_ROUTIPADDR0 = "NETSET_ROUTIPADDR0";
        public const String NETSET_ROUTIPADDR1 = "NETSET_ROUTIPADDR1";
        public const String NETSET_ROUTIPADDR2 = "NETSET_ROUTIPADDR2";
        public const String NETSET_ROUTIPADDR3 = "NETSET_ROUTIPADDR3";
        public const String NETSET_ACCEIPADDR0 = "NETSET_ACCEIPADDR0";
        public const String NETSET_ACCEIPADDR1 = "NETSET_ACCEIPADDR1";
        public const String NETSET_ACCEIPADDR2 = "NETSET_ACCEIPADDR2";
        public const String NETSET_ACCEIPADDR3 = "NETSET_ACCEIPADDR3";
        public const String NETSET_RDSUBMASK0 = "NETSET_RDSUBMASK0";
        public const String NETSET_RDSUBMASK1 = "NETSET_RDSUBMASK1";
        public const String NETSET_RDSUBMASK2 = "NETSET_RDSUBMASK2";
        public const String NETSET_RDSUBMASK3 = "NETSET_RDSUBMASK3";
        public const String NETSET_ACCESUBMASK0 = "NETSET_ACCESUBMASK0";
        public const String NETSET_ACCESUBMASK1 = "NETSET_ACCESUBMASK1";
        public const String NETSET_ACCESUBMASK2 = "NETSET_ACCESUBMASK2";
        public const String NETSET_ACCESUBMASK3 = "NETSET_ACCESUBMASK3";
        public const String NETSET_BTLKIPADDR0 = "NETSET_BTLKIPADDR0";
        public const String NETSET_BTLKIPADDR1 = "NETSET_BTLKIPADDR1";
        public const String NETSET_BTLKIPADDR2 = "NETSET_BTLKIPADDR2";
        public const String NETSET_BTLKIPADDR3 = "NETSET_BTLKIPADDR3";
        public const String NETSET_BTRMIPADDR0 = "NETSET_BTRMIPADDR0";
        public const String NETSET_BTRMIPADDR1 = "NETSET_BTRMIPADDR1";
        public const String NETSET_BTRMIPADDR2 = "NETSET_BTRMIPADDR2";
        public const String NETSET_BTRMIPADDR3 = "NETSET_BTRMIPADDR3";
        /// <summary>
        /// These names carry a two-part index: a two-digit group number, an underscore, then a
        /// two-digit position 00 to 03. RS_PROCID has groups 01 and 02, making eight names. Both
        /// parts are zero-padded, so group 2 at position 3 is RS_PROCID02_03, not RS_PROCID2_3.
        /// </summary>
        public const String RS_PROCID01_00 = "RS_PROCID01_00";
        public const String RS_PROCID01_01 = "RS_PROCID01_01";
        public const String RS_PROCID01_02 = "RS_PROCID01_02";
        public const String RS_PROCID01_03 = "RS_PROCID01_03";
        public const String RS_PROCID02_00 = "RS_PROCID02_00";
        public const String RS_PROCID02_01 = "RS_PROCID02_01";
        public const String RS_PROCID02_02 = "RS_PROCID02_02";
        public const String RS_PROCID02_03 = "RS_PROCID02_03";
        /// <summary>
        /// Same two-part index as RS_PROCID, but with groups 01 to 04 and four positions each,
        /// making sixteen names. As a worked case, group 3 at position 1 gives FD_FLASHID03_01;
        /// formatting with "D2" for both numbers reproduces that padding.
        /// </summary>
        public const String FD_FLASHID01_00 = "FD_FLASHID01_00";
        public const String FD_FLASHID01_01 = "FD_FLASHID01_01";
        public const String FD_FLASHID01_02 = "FD_FLASHID01_02";
        public const String FD_FLASHID01_03 = "FD_FLASHID01_03";
        public const String FD_FLASHID02_00 = "FD_FLASHID02_00";
        public const String FD_FLASHID02_01 = "FD_FLASHID02_01";
        public const String FD_FLASHID02_02 = "FD_FLASHID02_02";
        public const String FD_FLASHID02_03 = "FD_FLASHID02_03";
        public const String FD_FLASHID03_00 = "FD_FLASHID03_00";
        public const String FD_FLASHID03_01 = "FD_FLASHID03_01";
        public const String FD_FLASHID03_02 = "FD_FLASHID03_02";
        public const String FD_FLASHID03_03 = "FD_FLASHID03_03";
        public const String FD_FLASHID04_00 = "FD_FLASHID04_00";
        public const String FD_FLASHID04_01 = "FD_FLASHID04_01";
        public const String FD_FLASHID04_02 = "FD_FLASHID04_02";
        public const String FD_FLASHID04_03 = "FD_FLASHID04_03";
        /// <summary>
        /// Unlike the address runs above, this run and RS_WIFIMACADDRESS below run from 0 to 5, six
        /// names each. A loop written for the four-name runs would stop two short here.
        /// </summary>
        public const String RS_MACADDR0 = "RS_MACADDR0";
        public const String RS_MACADDR1 = "RS_MACADDR1";
        public const String RS_MACADDR2 = "RS_MACADDR2";
        public const String RS_MACADDR3 = "RS_MACADDR3";
        public const String RS_MACADDR4 = "RS_MACADDR4";
        public const String RS_MACADDR5 = "RS_MACADDR5";
        public const String RS_WIFIMACADDRESS0 = "RS_WIFIMACADDRESS0";
        public const String RS_WIFIMACADDRESS1 = "RS_WIFIMACADDRESS1";
        public const String RS_WIFIMACADDRESS2 = "RS_WIFIMACADDRESS2";
        public const String RS_WIFIMACADDRESS3 = "RS_WIFIMACADDRESS3";
        public const String RS_WIFIMACADDRESS4 = "RS_WIFIMACADDRESS4";
        public const String RS_WIFIMACADDRESS5 = "RS_WIFIMACADDRESS5";
        /// <summary>
        /// The two SCANLSTELL_ names end in ZONE and CHAN after a shared SLEN. They are not part of
        /// any numbered run.
        /// </summary>
        public const String SCANLSTELL_SLENZONE = "SCANLSTELL_SLENZONE";
        public const String SCANLSTELL_SLENCHAN = "SCANLSTELL_SLENCHAN";
        /// <summary>
        /// The MTST_ stems in this class are easy to confuse. MTSTITMDRYETHNTIP here and
        /// MTSTETHNTIP further down differ only by the ITMDRY infix, and each has its own 0-to-3
        /// run.
        /// </summary>
        public const String MTST_MTSTITMDRYETHNTIP0 = "MTST_MTSTITMDRYETHNTIP0";
        public const String MTST_MTSTITMDRYETHNTIP1 = "MTST_MTSTITMDRYETHNTIP1";
        public const String MTST_MTSTITMDRYETHNTIP2 = "MTST_MTSTITMDRYETHNTIP2";
        public const String MTST_MTSTITMDRYETHNTIP3 = "MTST_MTSTITMDRYETHNTIP3";
        public const String NETSET_BTDTRTIPADDR0 = "NETSET_BTDTRTIPADDR0";
        public const String NETSET_BTDTRTIPADDR1 = "NETSET_BTDTRTIPADDR1";
        public const String NETSET_BTDTRTIPADDR2 = "NETSET_BTDTRTIPADDR2";
        public const String NETSET_BTDTRTIPADDR3 = "NETSET_BTDTRTIPADDR3";
        public const String NETSET_USBINDTRTIPADDR0 = "NETSET_USBINDTRTIPADDR0";
        public const String NETSET_USBINDTRTIPADDR1 = "NETSET_USBINDTRTIPADDR1";
        public const String NETSET_USBINDTRTIPADDR2 = "NETSET_USBINDTRTIPADDR2";
        public const String NETSET_USBINDTRTIPADDR3 = "NETSET_USBINDTRTIPADDR3";
        /// <summary>
        /// Three six-name runs follow, with stems RC_BTHWADDRSPPPTT, RC_BTPHWADDRHSP and
        /// RC_BTPHWADDRSPP. The first stem has no P after BT while the other two do, so one shared
        /// prefix does not cover all three. A fourth six-name Bluetooth run appears at the end of
        /// the class.
        /// </summary>
        public const String RC_BTHWADDRSPPPTT0 = "RC_BTHWADDRSPPPTT0";
        public const String RC_BTHWADDRSPPPTT1 = "RC_BTHWADDRSPPPTT1";
        public const String RC_BTHWADDRSPPPTT2 = "RC_BTHWADDRSPPPTT2";
        public const String RC_BTHWADDRSPPPTT3 = "RC_BTHWADDRSPPPTT3";
        public const String RC_BTHWADDRSPPPTT4 = "RC_BTHWADDRSPPPTT4";
        public const String RC_BTHWADDRSPPPTT5 = "RC_BTHWADDRSPPPTT5";
        public const String RC_BTPHWADDRHSP0 = "RC_BTPHWADDRHSP0";
        public const String RC_BTPHWADDRHSP1 = "RC_BTPHWADDRHSP1";
        public const String RC_BTPHWADDRHSP2 = "RC_BTPHWADDRHSP2";
        public const String RC_BTPHWADDRHSP3 = "RC_BTPHWADDRHSP3";
        public const String RC_BTPHWADDRHSP4 = "RC_BTPHWADDRHSP4";
        public const String RC_BTPHWADDRHSP5 = "RC_BTPHWADDRHSP5";
        public const String RC_BTPHWADDRSPP0 = "RC_BTPHWADDRSPP0";
        public const String RC_BTPHWADDRSPP1 = "RC_BTPHWADDRSPP1";
        public const String RC_BTPHWADDRSPP2 = "RC_BTPHWADDRSPP2";
        public const String RC_BTPHWADDRSPP3 = "RC_BTPHWADDRSPP3";
        public const String RC_BTPHWADDRSPP4 = "RC_BTPHWADDRSPP4";
        public const String RC_BTPHWADDRSPP5 = "RC_BTPHWADDRSPP5";
        /// <summary>
        /// Another set of NETSET_ runs indexed 0 to 3 (XCMPSERVERIPADDRESS, TMSGWIPADDR,
        /// ARSSVRIPADDR, JOBTICKETGATEWAYIPADDRESS). Some stems end in IPADDRESS and others in
        /// IPADDR, so the ending is not uniform across the NETSET_ prefix.
        /// </summary>
        public const String NETSET_XCMPSERVERIPADDRESS0 = "NETSET_XCMPSERVERIPADDRESS0";
        public const String NETSET_XCMPSERVERIPADDRESS1 = "NETSET_XCMPSERVERIPADDRESS1";
        public const String NETSET_XCMPSERVERIPADDRESS2 = "NETSET_XCMPSERVERIPADDRESS2";
        public const String NETSET_XCMPSERVERIPADDRESS3 = "NETSET_XCMPSERVERIPADDRESS3";
        public const String NETSET_TMSGWIPADDR0 = "NETSET_TMSGWIPADDR0";
        public const String NETSET_TMSGWIPADDR1 = "NETSET_TMSGWIPADDR1";
        public const String NETSET_TMSGWIPADDR2 = "NETSET_TMSGWIPADDR2";
        public const String NETSET_TMSGWIPADDR3 = "NETSET_TMSGWIPADDR3";
        public const String NETSET_ARSSVRIPADDR0 = "NETSET_ARSSVRIPADDR0";
        public const String NETSET_ARSSVRIPADDR1 = "NETSET_ARSSVRIPADDR1";
        public const String NETSET_ARSSVRIPADDR2 = "NETSET_ARSSVRIPADDR2";
        public const String NETSET_ARSSVRIPADDR3 = "NETSET_ARSSVRIPADDR3";
        public const String NETSET_JOBTICKETGATEWAYIPADDRESS0 = "NETSET_JOBTICKETGATEWAYIPADDRESS0";
        public const String NETSET_JOBTICKETGATEWAYIPADDRESS1 = "NETSET_JOBTICKETGATEWAYIPADDRESS1";
        public const String NETSET_JOBTICKETGATEWAYIPADDRESS2 = "NETSET_JOBTICKETGATEWAYIPADDRESS2";
        public const String NETSET_JOBTICKETGATEWAYIPADDRESS3 = "NETSET_JOBTICKETGATEWAYIPADDRESS3";
        /// <summary>
        /// These two MTST_ flags and the two NETSET_PCFWFLG names are single names with no index.
        /// NETSET_PCFWFLGPLUS begins with the full text of NETSET_PCFWFLG, so a StartsWith test on
        /// the shorter one matches both.
        /// </summary>
        public const String MTST_MTSTSTKEN = "MTST_MTSTSTKEN";
        public const String MTST_MTSTITRMDRYEN = "MTST_MTSTITRMDRYEN";
        public const String SURC_DATACAPABILITY = "SURC_DATACAPABILITY";
        public const String NETSET_PCFWFLG = "NETSET_PCFWFLG";
        public const String NETSET_PCFWFLGPLUS = "NETSET_PCFWFLGPLUS";
        /// <summary>
        /// The MTST_ and NCSB_ runs from here to the DHCP client run alternate between the two
        /// prefixes with similar-looking stems. Each stem is independent, and none of their values
        /// is derived from another.
        /// </summary>
        public const String MTST_MTSTETHNTIP0 = "MTST_MTSTETHNTIP0";
        public const String MTST_MTSTETHNTIP1 = "MTST_MTSTETHNTIP1";
        public const String MTST_MTSTETHNTIP2 = "MTST_MTSTETHNTIP2";
        public const String MTST_MTSTETHNTIP3 = "MTST_MTSTETHNTIP3";
        public const String NCSB_ETHERNET_IP0 = "NCSB_ETHERNET_IP0";
        public const String NCSB_ETHERNET_IP1 = "NCSB_ETHERNET_IP1";
        public const String NCSB_ETHERNET_IP2 = "NCSB_ETHERNET_IP2";
        public const String NCSB_ETHERNET_IP3 = "NCSB_ETHERNET_IP3";
        public const String MTST_MTSTGTWYIP0 = "MTST_MTSTGTWYIP0";
        public const String MTST_MTSTGTWYIP1 = "MTST_MTSTGTWYIP1";
        public const String MTST_MTSTGTWYIP2 = "MTST_MTSTGTWYIP2";
        public const String MTST_MTSTGTWYIP3 = "MTST_MTSTGTWYIP3";
        public const String NCSB_STATIC_GATEWAY_IP0 = "NCSB_STATIC_GATEWAY_IP0";
        public const String NCSB_STATIC_GATEWAY_IP1 = "NCSB_STATIC_GATEWAY_IP1";
        public const String NCSB_STATIC_GATEWAY_IP2 = "NCSB_STATIC_GATEWAY_IP2";
        public const String NCSB_STATIC_GATEWAY_IP3 = "NCSB_STATIC_GATEWAY_IP3";
        /// <summary>
        /// The NCSB_STATIC_ DNS and NTP runs put the index after IP at the very end, as in
        /// NCSB_STATIC_NTP_SERVER_IP3.
        /// </summary>
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_IP0 = "NCSB_STATIC_PRIMARY_DNS_SERVER_IP0";
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_IP1 = "NCSB_STATIC_PRIMARY_DNS_SERVER_IP1";
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_IP2 = "NCSB_STATIC_PRIMARY_DNS_SERVER_IP2";
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_IP3 = "NCSB_STATIC_PRIMARY_DNS_SERVER_IP3";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_IP0 = "NCSB_STATIC_SECONDARY_DNS_SERVER_IP0";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_IP1 = "NCSB_STATIC_SECONDARY_DNS_SERVER_IP1";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_IP2 = "NCSB_STATIC_SECONDARY_DNS_SERVER_IP2";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_IP3 = "NCSB_STATIC_SECONDARY_DNS_SERVER_IP3";
        public const String NCSB_STATIC_NTP_SERVER_IP0 = "NCSB_STATIC_NTP_SERVER_IP0";
        public const String NCSB_STATIC_NTP_SERVER_IP1 = "NCSB_STATIC_NTP_SERVER_IP1";
        public const String NCSB_STATIC_NTP_SERVER_IP2 = "NCSB_STATIC_NTP_SERVER_IP2";
        public const String NCSB_STATIC_NTP_SERVER_IP3 = "NCSB_STATIC_NTP_SERVER_IP3";
        public const String MTST_DHCPCLNTIPADDR0 = "MTST_DHCPCLNTIPADDR0";
        public const String MTST_DHCPCLNTIPADDR1 = "MTST_DHCPCLNTIPADDR1";
        public const String MTST_DHCPCLNTIPADDR2 = "MTST_DHCPCLNTIPADDR2";
        public const String MTST_DHCPCLNTIPADDR3 = "MTST_DHCPCLNTIPADDR3";
        /// <summary>
        /// BR_CAPPLUSRSTCHIP and RMPG_CPSHSTIPADDR are 0-to-3 runs whose stems end in IP and IPADDR
        /// respectively. As elsewhere, the stem plus a digit is the complete value.
        /// </summary>
        public const String BR_CAPPLUSRSTCHIP0 = "BR_CAPPLUSRSTCHIP0";
        public const String BR_CAPPLUSRSTCHIP1 = "BR_CAPPLUSRSTCHIP1";
        public const String BR_CAPPLUSRSTCHIP2 = "BR_CAPPLUSRSTCHIP2";
        public const String BR_CAPPLUSRSTCHIP3 = "BR_CAPPLUSRSTCHIP3";
        public const String RMPG_CPSHSTIPADDR0 = "RMPG_CPSHSTIPADDR0";
        public const String RMPG_CPSHSTIPADDR1 = "RMPG_CPSHSTIPADDR1";
        public const String RMPG_CPSHSTIPADDR2 = "RMPG_CPSHSTIPADDR2";
        public const String RMPG_CPSHSTIPADDR3 = "RMPG_CPSHSTIPADDR3";
        public const String NETSET_BMAIPADDRESS0 = "NETSET_BMAIPADDRESS0";
        public const String NETSET_BMAIPADDRESS1 = "NETSET_BMAIPADDRESS1";
        public const String NETSET_BMAIPADDRESS2 = "NETSET_BMAIPADDRESS2";
        public const String NETSET_BMAIPADDRESS3 = "NETSET_BMAIPADDRESS3";
        public const String NETSET_LIPSERVERIPADDRESS0 = "NETSET_LIPSERVERIPADDRESS0";
        public const String NETSET_LIPSERVERIPADDRESS1 = "NETSET_LIPSERVERIPADDRESS1";
        public const String NETSET_LIPSERVERIPADDRESS2 = "NETSET_LIPSERVERIPADDRESS2";
        public const String NETSET_LIPSERVERIPADDRESS3 = "NETSET_LIPSERVERIPADDRESS3";
        /// <summary>
        /// The WNC_ block, split by blank lines, holds five 0-to-3 runs. Their stems are spelled
        /// without underscores between words, unlike the NCSB_ runs of similar purpose.
        /// </summary>
        public const String WNC_STATICIPADDRESS0 = "WNC_STATICIPADDRESS0";
        public const String WNC_STATICIPADDRESS1 = "WNC_STATICIPADDRESS1";
        public const String WNC_STATICIPADDRESS2 = "WNC_STATICIPADDRESS2";
        public const String WNC_STATICIPADDRESS3 = "WNC_STATICIPADDRESS3";

        public const String WNC_SUBNETMASK0 = "WNC_SUBNETMASK0";
        public const String WNC_SUBNETMASK1 = "WNC_SUBNETMASK1";
        public const String WNC_SUBNETMASK2 = "WNC_SUBNETMASK2";
        public const String WNC_SUBNETMASK3 = "WNC_SUBNETMASK3";

        public const String WNC_DEFAULTGATEWAY0 = "WNC_DEFAULTGATEWAY0";
        public const String WNC_DEFAULTGATEWAY1 = "WNC_DEFAULTGATEWAY1";
        public const String WNC_DEFAULTGATEWAY2 = "WNC_DEFAULTGATEWAY2";
        public const String WNC_DEFAULTGATEWAY3 = "WNC_DEFAULTGATEWAY3";

        public const String WNC_PRIMARYDNSSERVER0 = "WNC_PRIMARYDNSSERVER0";
        public const String WNC_PRIMARYDNSSERVER1 = "WNC_PRIMARYDNSSERVER1";
        public const String WNC_PRIMARYDNSSERVER2 = "WNC_PRIMARYDNSSERVER2";
        public const String WNC_PRIMARYDNSSERVER3 = "WNC_PRIMARYDNSSERVER3";
        public const String WNC_SECONDARYDNSSERVER0 = "WNC_SECONDARYDNSSERVER0";
        public const String WNC_SECONDARYDNSSERVER1 = "WNC_SECONDARYDNSSERVER1";
        public const String WNC_SECONDARYDNSSERVER2 = "WNC_SECONDARYDNSSERVER2";
        public const String WNC_SECONDARYDNSSERVER3 = "WNC_SECONDARYDNSSERVER3";

        /// <summary>
        /// Two unindexed NETSET_ names. Neither has suffixed variants in this class.
        /// </summary>
        public const String NETSET_KMFRADIOID = "NETSET_KMFRADIOID";
        public const String NETSET_CAINETID = "NETSET_CAINETID";

        public const String ISSELECTED = "ISSELECTED";
        public const String ISPERFORMED = "ISPREFERRED";

        /// <summary>
        /// The DMR3CHAN_ names here and the further set below share one prefix. Each value still
        /// equals its identifier, so listing names by the prefix DMR3CHAN_ finds both sets.
        /// </summary>
        public const String DMR3CHAN_TYPE = "DMR3CHAN_TYPE";
        public const String DMR3CHAN_PREFEREDCC = "DMR3CHAN_PREFEREDCC";
        public const String DMR3CHAN_VOICECHPRELEVEL = "DMR3CHAN_VOICECHPRELEVEL";
        public const String DMR3CHAN_CCCAPABLE = "DMR3CHAN_CCCAPABLE";
        public const String DMR3CHAN_FIXED = "DMR3CHAN_FIXED";

        /// <summary>
        /// The value is longer than the identifier, so searching stored text for the identifier's
        /// own spelling finds nothing. SLIST_REVERT_CHANNEL just below behaves the same way with
        /// its own longer value.
        /// </summary>
        public const String SLIST_CC = "SLIST_CCISHITEM";

        public const String SLIST_REVERT_CHANNEL = "SLIST_REVERT_CHANNEL_ISH_ITEM";

        /// <summary>
        /// The DLL-suffixed names group by prefixes CCLDLL_, ACCLDLL_, RCLISTDLL_,
        /// FLXCHANPLANLISTDLL_ and PREFERSITELISTDLL_. Members of one kind, such as the colour code
        /// or slot number, are spread across these prefixes and are not adjacent.
        /// </summary>
        public const String CCLDLL_UUID = "CCLDLL_UUID";
        public const String RCLISTDLL_UUID = "RCLISTDLL_UUID";
        public const String RCLISTDLL_CHANNELALIAS = "RCLISTDLL_CHANNELALIAS";
        public const String FLXCHANPLANLISTDLL_UUID = "FLXCHANPLANLISTDLL_UUID";
        public const String RCLISTDLL_TXFREQUENCY = "RCLISTDLL_TXFREQUENCY";
        public const String RCLISTDLL_RXFREQUENCY = "RCLISTDLL_RXFREQUENCY";
        public const String FLXCHANPLANLISTDLL_TXFREQUENCY = "FLXCHANPLANLISTDLL_TXFREQUENCY";
        public const String FLXCHANPLANLISTDLL_RXFREQUENCY = "FLXCHANPLANLISTDLL_RXFREQUENCY";
        /// <summary>
        /// CCLDLL_TX_FREQUENCY and ACCLDLL_TX_FREQUENCY have an underscore before FREQUENCY in both
        /// name and value, while their RX partners do not. Swapping TX for RX in one value
        /// therefore does not produce the other.
        /// </summary>
        public const String CCLDLL_TX_FREQUENCY = "CCLDLL_TX_FREQUENCY";
        public const String CCLDLL_RXFREQUENCY = "CCLDLL_RXFREQUENCY";
        public const String ACCLDLL_TX_FREQUENCY = "ACCLDLL_TX_FREQUENCY";
        public const String ACCLDLL_RXFREQUENCY = "ACCLDLL_RXFREQUENCY";
        /// <summary>
        /// Here the identifier ends in SITE_ID but the value ends in DMR3SITEDLLITEM. The two share
        /// only the PREFERSITELISTDLL_ prefix.
        /// </summary>
        public const String PREFERSITELISTDLL_SITE_ID = "PREFERSITELISTDLL_DMR3SITEDLLITEM";
        public const String FLXCHANPLANLISTDLL_CHANNEL_ID = "FLXCHANPLANLISTDLL_CHANNEL_ID";
        public const String CCLDLL_COLORCODE = "CCLDLL_COLORCODE";
        public const String ACCLDLL_COLORCODE = "ACCLDLL_COLORCODE";
        public const String CCLDLL_MODEOFOPERATION = "CCLDLL_MODEOFOPERATION";
        public const String CCLDLL_CHANNELALIAS = "CCLDLL_CHANNELALIAS";
        public const String CCLDLL_CHANNELPLANOPTION = "CCLDLL_CHANNELPLANOPTION";
        public const String CCLDLL_PHYSICALCHANNELID = "CCLDLL_PHYSICALCHANNELID";
        public const String RCLISTDLL_COLORCODE = "RCLISTDLL_COLORCODE";
        public const String FLXCHANPLANLISTDLL_CHANNELALIAS = "FLXCHANPLANLISTDLL_CHANNELALIAS";
        public const String CCLDLL_SLOTNUMBER = "CCLDLL_SLOTNUMBER";
        public const String ACCLDLL_SLOTNUMBER = "ACCLDLL_SLOTNUMBER";
        public const String RCLISTDLL_SLOTNUMBER = "RCLISTDLL_SLOTNUMBER";
        public const String RCLISTDLL_EGPSENABLE = "RCLISTDLL_EGPSENABLE";
        /// <summary>
        /// These two constants are easy to swap. The name without CP holds the bare text
        /// PREFERENCELEVEL, and the name ending in CP holds the prefixed text
        /// PREFERSITELISTDLL_PREFERENCELEVEL. They are two distinct keys.
        /// </summary>
        public const String PREFERSITELISTDLL_PREFERENCELEVEL = "PREFERENCELEVEL";
        public const String PREFERSITELISTDLL_PREFERENCELEVELCP = "PREFERSITELISTDLL_PREFERENCELEVEL";
        public const String RCLISTDLL_PHYSICALCHANNELID = "RCLISTDLL_PHYSICALCHANNELID";
        public const String RCLISTDLL_CHANNELPLANOPTION = "RCLISTDLL_CHANNELPLANOPTION";

        /// <summary>
        /// Unlike its neighbours, this value is not a name but a run of 32 '0' characters. Ordinary
        /// string equality compares it exactly, so zero strings of other lengths, or with
        /// separators, do not match it.
        /// </summary>
        public const String ALLZERO = "00000000000000000000000000000000";

        public const String DMR3CHAN_RXFREQ = "DMR3CHAN_RXFREQ";
        public const String DMR3CHAN_TXFREQ = "DMR3CHAN_TXFREQ";
        public const String DMR3CHAN_CHANNELID = "DMR3CHAN_CHANNELID";
        public const String DMR3CHAN_COLORCODE = "DMR3CHAN_COLORCODE";
        public const String DMR3CHAN_MODEOFOPERATION = "DMR3CHAN_MODEOFOPERATION";
        public const String DMR3CHAN_ALIAS = "DMR3CHAN_ALIAS";
        public const String DMR3CHAN_SLOTSELECT = "DMR3CHAN_SLOTSELECT";
        /// <summary>
        /// These eight names form four pairs that differ only in the leading S1 or S2. The tails
        /// are SCHGPSSLTEN, SCHGPSWDSZ, SCHGPSPRWDRSV and SCF, so replacing the S1 prefix with S2
        /// maps each name to its partner.
        /// </summary>
        public const String S1SCHGPSSLTEN = "S1SCHGPSSLTEN";
        public const String S2SCHGPSSLTEN = "S2SCHGPSSLTEN";
        public const String S1SCHGPSWDSZ = "S1SCHGPSWDSZ";
        public const String S2SCHGPSWDSZ = "S2SCHGPSWDSZ";
        public const String S1SCHGPSPRWDRSV = "S1SCHGPSPRWDRSV";
        public const String S2SCHGPSPRWDRSV = "S2SCHGPSPRWDRSV";
        public const String S1SCF = "S1SCF";
        public const String S2SCF = "S2SCF";


        public const String SLIST_SITEID = "SLIST_SITEID";
        /// <summary>
        /// CP_DMR3Sites and CP_DMR3Channels use mixed case in both name and value, unlike
        /// CP_DMR3SYSTEM beside them. Ordinal comparison is case-sensitive, so the case must be
        /// kept exactly.
        /// </summary>
        public const String CP_DMR3Sites = "CP_DMR3Sites";
        public const String CP_DMR3SYSTEM = "CP_DMR3SYSTEM";
        public const String CP_DMR3Channels = "CP_DMR3Channels";
        public const String DMR3SYS_RADIO_STUN_STATE = "DMR3SYS_RADIO_STUN_STATE";
        public const String DMR3SYS_NETWORKID = "DMR3SYS_NETWORKID";
        public const String DMR3SYS_NETWORKMODEL = "DMR3SYS_NETWORKMODEL";
        /// <summary>
        /// Each of the three ERS_CALLMONAPP numbers has an IP name and a UDPPORT name. Below, each
        /// IP name also gains a 0-to-3 run with the digit appended, for example ERS_CALLMONAPP2IP3.
        /// The intermediary is the exception: ERS_EMERALDINTERMEDIARYIP drops EMERALD in its run,
        /// which is ERS_INTERMEDIARYIP0 to 3.
        /// </summary>
        public const String ERS_EMERALDINDIVIDUALVOICECALLTYPE = "ERS_EMERALDINDIVIDUALVOICECALLTYPE";
        public const String ERS_EMERALDNETWORKIDENTIFICATION = "ERS_EMERALDNETWORKIDENTIFICATION";
        public const String ERS_EMERALDNETWORKMODEL = "ERS_EMERALDNETWORKMODEL";
        public const String ERS_EMERALDSITEIDENTIFICATION = "ERS_EMERALDSITEIDENTIFICATION";
        public const String ERS_FNETYPE = "ERS_FNETYPE";
        public const String ERS_AUTHREQUIRED = "ERS_AUTHREQUIRED";
        public const String ERS_CALLMONAPP1IP = "ERS_CALLMONAPP1IP";
        public const String ERS_CALLMONAPP1UDPPORT = "ERS_CALLMONAPP1UDPPORT";
        public const String ERS_CALLMONAPP2IP = "ERS_CALLMONAPP2IP";
        public const String ERS_CALLMONAPP2UDPPORT = "ERS_CALLMONAPP2UDPPORT";
        public const String ERS_CALLMONAPP3IP = "ERS_CALLMONAPP3IP";
        public const String ERS_CALLMONAPP3UDPPORT = "ERS_CALLMONAPP3UDPPORT";
        public const String ERS_EMERALDINTERMEDIARYIP = "ERS_EMERALDINTERMEDIARYIP";
        public const String ERS_EMERALDINTERMEDIARYPORT = "ERS_EMERALDINTERMEDIARYPORT";
        public const String ERS_CALLMONAPP1IP0 = "ERS_CALLMONAPP1IP0";
        public const String ERS_CALLMONAPP1IP1 = "ERS_CALLMONAPP1IP1";
        public const String ERS_CALLMONAPP1IP2 = "ERS_CALLMONAPP1IP2";
        public const String ERS_CALLMONAPP1IP3 = "ERS_CALLMONAPP1IP3";
        public const String ERS_CALLMONAPP2IP0 = "ERS_CALLMONAPP2IP0";
        public const String ERS_CALLMONAPP2IP1 = "ERS_CALLMONAPP2IP1";
        public const String ERS_CALLMONAPP2IP2 = "ERS_CALLMONAPP2IP2";
        public const String ERS_CALLMONAPP2IP3 = "ERS_CALLMONAPP2IP3";
        public const String ERS_CALLMONAPP3IP0 = "ERS_CALLMONAPP3IP0";
        public const String ERS_CALLMONAPP3IP1 = "ERS_CALLMONAPP3IP1";
        public const String ERS_CALLMONAPP3IP2 = "ERS_CALLMONAPP3IP2";
        public const String ERS_CALLMONAPP3IP3 = "ERS_CALLMONAPP3IP3";
        public const String ERS_INTERMEDIARYIP0 = "ERS_INTERMEDIARYIP0";
        public const String ERS_INTERMEDIARYIP1 = "ERS_INTERMEDIARYIP1";
        public const String ERS_INTERMEDIARYIP2 = "ERS_INTERMEDIARYIP2";
        public const String ERS_INTERMEDIARYIP3 = "ERS_INTERMEDIARYIP3";
        /// <summary>
        /// ERS_MASTERKEY's value keeps its prefix. DMR3SYS_MASTERKEY further down holds only the
        /// text MASTERKEY, so the two never compare equal.
        /// </summary>
        public const String ERS_MASTERKEY = "ERS_MASTERKEY";
        public const String CP_EMERALDREPEATERIDENTIFICATION = "CP_EMERALDREPEATERIDENTIFICATION";
        public const String BR_PREFCONTCHANNEL = "BR_PREFCONTCHANNEL";

        /// <summary>
        /// DMR3SYS_FNETYPE and DMR3SYS_AUTHREQUIRED parallel ERS_FNETYPE and ERS_AUTHREQUIRED but
        /// are distinct strings. Moving data between the two prefixes needs an explicit mapping.
        /// </summary>
        public const String DMR3SYS_FNETYPE = "DMR3SYS_FNETYPE";
        public const String DMR3SYS_AUTHREQUIRED = "DMR3SYS_AUTHREQUIRED";
        public const String DMR3SYS_DGNASYSTEMAUTHENTICATION = "DMR3SYS_DGNASYSTEMAUTHENTICATION";
        public const String DMR3SYS_DGNATALKGROUPLISTSUPPORT = "DMR3SYS_DGNATALKGROUPLISTSUPPORT";
        public const String DMR3SYS_INDIVADULEVOICECALLTYPE = "DMR3SYS_INDIVADULEVOICECALLTYPE";
        public const String SLIST_SITE_ALIAS = "SLIST_SITE_ALIAS";
        public const String DMR3SYS_SYSTEM_ALIAS = "DMR3SYS_SYSTEM_ALIAS";
        public const String DMR3SYS_AUTHENTICATION_KEY = "DMR3SYS_AUTHENTICATION_KEY";



        public const String CP_EMERALDREPEATERREDUNDANCYGROUPID = "CP_EMERALDREPEATERREDUNDANCYGROUPID";
        public const String CP_PERSTYPE = "CP_PERSTYPE";
        public const String CP_CONTROLCHANNELTYPE = "CP_CONTROLCHANNELTYPE";
        /// <summary>
        /// The last four names end in ITEM, with some values carrying ISH_ITEM. Each value equals
        /// its identifier, unlike SLIST_CC, whose ISHITEM ending appears only in its value.
        /// </summary>
        public const String DMR3SYS_DMR3PREFERREDSITEITEM = "DMR3SYS_DMR3PREFERREDSITEITEM";
        public const String DMR3SYS_DMR3SITELISTITEM = "DMR3SYS_DMR3SITELISTITEM";
        public const String DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM = "DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM";
        public const String DMR3SYS_DMR3_ANNOUNCED_CC_ISH_ITEM = "DMR3SYS_DMR3_ANNOUNCED_CC_ISH_ITEM";

        /// <summary>
        /// The SLIST_ network names have no numbered runs. Their counterparts under BR_ and CP_
        /// below do.
        /// </summary>
        public const String SLIST_BASEIP = "SLIST_BASEIP";
        public const String SLIST_BASEUDPPORT = "SLIST_BASEUDPPORT";
        public const String SLIST_ROUTEGATEWAYIP = "SLIST_ROUTEGATEWAYIP";
        public const String SLIST_SUBSETMASK = "SLIST_SUBSETMASK";

        public const String DMR3CHAN_EGPSENABLE = "DMR3CHAN_EGPSENABLE";
        public const String DMR3Channels = "DMR3Channels";
        /// <summary>
        /// The unsuffixed BR_EMERALDREPEATERBASEIPADDRESS plus a digit 0 to 3 gives exactly the
        /// names of its run, so here the stem does carry over.
        /// </summary>
        public const String BR_EMERALDREPEATERBASEIPADDRESS = "BR_EMERALDREPEATERBASEIPADDRESS";

        public const String BR_EMERALDREPEATERBASEIPADDRESS0 = "BR_EMERALDREPEATERBASEIPADDRESS0";
        public const String BR_EMERALDREPEATERBASEIPADDRESS1 = "BR_EMERALDREPEATERBASEIPADDRESS1";
        public const String BR_EMERALDREPEATERBASEIPADDRESS2 = "BR_EMERALDREPEATERBASEIPADDRESS2";
        public const String BR_EMERALDREPEATERBASEIPADDRESS3 = "BR_EMERALDREPEATERBASEIPADDRESS3";

        /// <summary>
        /// The stem does not carry over here. The unsuffixed value contains EMERALD, but its run is
        /// CP_ROUTEGATEWAYIP0 to 3 without it, so appending a digit to CP_EMERALDROUTEGATEWAYIP
        /// yields an undeclared name.
        /// </summary>
        public const String CP_EMERALDROUTEGATEWAYIP = "CP_EMERALDROUTEGATEWAYIP";

        public const String CP_ROUTEGATEWAYIP0 = "CP_ROUTEGATEWAYIP0";
        public const String CP_ROUTEGATEWAYIP1 = "CP_ROUTEGATEWAYIP1";
        public const String CP_ROUTEGATEWAYIP2 = "CP_ROUTEGATEWAYIP2";
        public const String CP_ROUTEGATEWAYIP3 = "CP_ROUTEGATEWAYIP3";

        /// <summary>
        /// Same gap as the route gateway above. CP_EMERALDSUBNETMASK is paired with a run spelled
        /// CP_SUBSETMASK0 to 3, which drops EMERALD and uses SUBSET, so neither appending a digit
        /// nor removing the prefix connects them.
        /// </summary>
        public const String CP_EMERALDSUBNETMASK = "CP_EMERALDSUBNETMASK";

        public const String CP_SUBSETMASK0 = "CP_SUBSETMASK0";
        public const String CP_SUBSETMASK1 = "CP_SUBSETMASK1";
        public const String CP_SUBSETMASK2 = "CP_SUBSETMASK2";
        public const String CP_SUBSETMASK3 = "CP_SUBSETMASK3";

        public const String BR_EMERALDREPEATERBASEUDPPORT = "BR_EMERALDREPEATERBASEUDPPORT";
        public const String CP_EMERALDSITEALIAS = "CP_EMERALDSITEALIAS";
        /// <summary>
        /// DMR3Sites and DMR3Channels have no prefix and use mixed case. They differ from
        /// CP_DMR3Sites and CP_DMR3Channels only by the CP_ prefix.
        /// </summary>
        public const String DMR3Sites = "DMR3Sites";
        public const String DMR3CHAN_FLEXIBLESELECT = "DMR3CHAN_FLEXIBLESELECT";

        public const String DMR3SYS_CALL_QUEUE_ENABLED = "DMR3SYS_CALL_QUEUE_ENABLED";
        /// <summary>
        /// The value contains a _1_ segment that the identifier lacks, so the stored text is
        /// DMR3SYS_FIXED_CHAN_PLAN_1_ENABLED.
        /// </summary>
        public const String DMR3SYS_FIXED_CHAN_PLAN_ENABLED = "DMR3SYS_FIXED_CHAN_PLAN_1_ENABLED";
        public const String FLXCHANPLANLISTDLH_LIST_ALIAS = "FLXCHANPLANLISTDLH_LIST_ALIAS";
        public const String RC_BEACONINT = "RC_BEACONINT";
        public const String RC_BEACONDUR = "RC_BEACONDUR";
        public const String BR_SFRECABEACONINTER = "BR_SFRECABEACONINTER";
        public const String BR_SFRECABEACONDUR = "BR_SFRECABEACONDUR";
        public const String BR_SFRECACRSSITHRSHD = "BR_SFRECACRSSITHRSHD";
        /// <summary>
        /// These six identifiers start with DMR3SYS_, but their values start with
        /// CALL_MONITOR_APPLICATION. Neither form equals the ERS_CALLMONAPP values above, so each
        /// prefix has its own keys.
        /// </summary>
        public const String DMR3SYS_CALLMONAPP1IP = "CALL_MONITOR_APPLICATION1_IP";
        public const String DMR3SYS_CALLMONAPP1UDPPORT = "CALL_MONITOR_APPLICATION1_UDPPORT";
        public const String DMR3SYS_CALLMONAPP2IP = "CALL_MONITOR_APPLICATION2_IP";
        public const String DMR3SYS_CALLMONAPP2UDPPORT = "CALL_MONITOR_APPLICATION2_UDPPORT";
        public const String DMR3SYS_CALLMONAPP3IP = "CALL_MONITOR_APPLICATION3_IP";
        public const String DMR3SYS_CALLMONAPP3UDPPORT = "CALL_MONITOR_APPLICATION3_UDPPORT";
        public const String DMR3SYS_CONTROLLER_IP = "DMR3SYS_CONTROLLER_IP";
        public const String DMR3SYS_CONTROLLER_UDPPORT = "DMR3SYS_CONTROLLER_UDPPORT";
        /// <summary>
        /// The value is just MASTERKEY, without the DMR3SYS_ prefix the identifier shows.
        /// </summary>
        public const String DMR3SYS_MASTERKEY = "MASTERKEY";
        public const String DMR3SYS_CONTROLLERREDUNDANCYGROUPID = "DMR3SYS_CONTROLLERREDUNDANCYGROUPID";
        public const String DMR3SYS_CONTROLLERRDEVICEID = "DMR3SYS_CONTROLLERRDEVICEID";
        public const String DMR3SYS_INACTIVITYCHECKTIMER = "DMR3SYS_INACTIVITYCHECKTIMER";
        public const String DMR3SYS_FASTSTART = "DMR3SYS_FASTSTART";

        /// <summary>
        /// These values mix upper and lower case with underscores, such as Schema_Version and
        /// Time_Stamp. Case-sensitive matching needs them exactly as written.
        /// </summary>
        public const String SUID = "SUID";
        public const String Schema_Version = "Schema_Version";
        public const String TC_Schema_Version = "TC_Schema_Version";
        public const String Time_Stamp = "Time_Stamp";
        public const String Number_of_Sites = "Number_of_Sites";

        public const String ERS_UUID = "ERS_UUID";
        public const String ERS_TIMESTAMP = "ERS_TIMESTAMP";
        public const String DMR3SYS_STUN_REVIVE_AUTH_ENABLE = "DMR3SYS_STUN_REVIVE_AUTH_ENABLE";
        public const String DMR3SYS_VOICEINTERRUPT = "DMR3SYS_VOICEINTERRUPT";
        public const String DMR3SYS_TELEPHONEEN = "DMR3SYS_TELEPHONEEN";
        public const String DMR3SYS_BACKWARDCOMPATIBILITY = "DMR3SYS_BACKWARDCOMPATIBILITY";
        /// <summary>
        /// The lowercase string keyword names the same System.String type as String, so the mixed
        /// spellings in this class change nothing. The _DBNAME constant holds
        /// Backward_Compatibility, a separate text from the DMR3SYS_BACKWARDCOMPATIBILITY value
        /// just above.
        /// </summary>
        public const string DMR3SYS_BACKWARDCOMPATIBILITY_DBNAME = "Backward_Compatibility";
        public const String DMR3SYS_PHONECALLSYSTEMTYPE = "DMR3SYS_PHONECALLSYSTEMTYPE";
        /// <summary>
        /// The identifier is in Pascal case, but the value is the upper-case
        /// DMR3SYS_TGSUBSCRIPTION. A search by the identifier's spelling finds nothing in stored
        /// text.
        /// </summary>
        public const string TalkGroupSubscription = "DMR3SYS_TGSUBSCRIPTION";

        public const string SiteID = "SiteID";
        /// <summary>
        /// The identifier is Adj_Priority, but the value is only Priority.
        /// </summary>
        public const string Adj_Priority = "Priority";
        /// <summary>
        /// This is a composite format string and not a finished name. String.Format(Adj_SiteN, 2)
        /// gives Adj_Site2, and index 10 gives Adj_Site10 with no padding. String.Format with no
        /// argument throws FormatException, and using the constant unformatted leaves the literal
        /// braces in the text.
        /// </summary>
        public const string Adj_SiteN = "Adj_Site{0}";

        public const string ADJACENT_SITEID = "ADJACENT_SITEID";
        /// <summary>
        /// A format string like Adj_SiteN but in upper case. String.Format(ADJACENT_SITEN, 3) gives
        /// ADJACENT_SITE3, which differs from Adj_Site3 under case-sensitive comparison.
        /// </summary>
        public const string ADJACENT_SITEN = "ADJACENT_SITE{0}";

        /// <summary>
        /// The three RC_CPC names are single unindexed values.
        /// </summary>
        public const string RC_CPCMAXTRTATTEMPTS = "RC_CPCMAXTRTATTEMPTS";
        public const string RC_CPCCALLPROCEEDINGTONEINTERVAL = "RC_CPCCALLPROCEEDINGTONEINTERVAL";
        public const string RC_CPCTRTRANDOMHOLDOFFMAXINTERVAL = "RC_CPCTRTRANDOMHOLDOFFMAXINTERVAL";

        /// <summary>
        /// A second series of NCSB_ runs, each marked by a _1_ segment whose position depends on
        /// the stem. NCSB_ETHERNET_IP0 becomes NCSB_ETHERNET_1_IP0 and NCSB_STATIC_SUBNET_MASK0
        /// becomes NCSB_STATIC_SUBNET_1_MASK0, so no single string insertion maps every
        /// first-series name to its twin.
        /// </summary>
        public const String NCSB_ETHERNET_1_IP0 = "NCSB_ETHERNET_1_IP0";
        public const String NCSB_ETHERNET_1_IP1 = "NCSB_ETHERNET_1_IP1";
        public const String NCSB_ETHERNET_1_IP2 = "NCSB_ETHERNET_1_IP2";
        public const String NCSB_ETHERNET_1_IP3 = "NCSB_ETHERNET_1_IP3";

        public const String NCSB_STATIC_GATEWAY_1_IP0 = "NCSB_STATIC_GATEWAY_1_IP0";
        public const String NCSB_STATIC_GATEWAY_1_IP1 = "NCSB_STATIC_GATEWAY_1_IP1";
        public const String NCSB_STATIC_GATEWAY_1_IP2 = "NCSB_STATIC_GATEWAY_1_IP2";
        public const String NCSB_STATIC_GATEWAY_1_IP3 = "NCSB_STATIC_GATEWAY_1_IP3";

        /// <summary>
        /// The NCSB_DHCP_ runs also use IP0 to IP3 or MASK0 to MASK3 endings. The client run is the
        /// exception, ending in ADDRESS0 to ADDRESS3 after CLIENT_IP_.
        /// </summary>
        public const String NCSB_DHCP_NTP_SERVER_IP0 = "NCSB_DHCP_NTP_SERVER_IP0";
        public const String NCSB_DHCP_NTP_SERVER_IP1 = "NCSB_DHCP_NTP_SERVER_IP1";
        public const String NCSB_DHCP_NTP_SERVER_IP2 = "NCSB_DHCP_NTP_SERVER_IP2";
        public const String NCSB_DHCP_NTP_SERVER_IP3 = "NCSB_DHCP_NTP_SERVER_IP3";

        public const String NCSB_DHCP_PRIMARY_DNS_SERVER_IP0 = "NCSB_DHCP_PRIMARY_DNS_SERVER_IP0";
        public const String NCSB_DHCP_PRIMARY_DNS_SERVER_IP1 = "NCSB_DHCP_PRIMARY_DNS_SERVER_IP1";
        public const String NCSB_DHCP_PRIMARY_DNS_SERVER_IP2 = "NCSB_DHCP_PRIMARY_DNS_SERVER_IP2";
        public const String NCSB_DHCP_PRIMARY_DNS_SERVER_IP3 = "NCSB_DHCP_PRIMARY_DNS_SERVER_IP3";

        public const String NCSB_DHCP_SECONDARY_DNS_SERVER_IP0 = "NCSB_DHCP_SECONDARY_DNS_SERVER_IP0";
        public const String NCSB_DHCP_SECONDARY_DNS_SERVER_IP1 = "NCSB_DHCP_SECONDARY_DNS_SERVER_IP1";
        public const String NCSB_DHCP_SECONDARY_DNS_SERVER_IP2 = "NCSB_DHCP_SECONDARY_DNS_SERVER_IP2";
        public const String NCSB_DHCP_SECONDARY_DNS_SERVER_IP3 = "NCSB_DHCP_SECONDARY_DNS_SERVER_IP3";

        public const String NCSB_DHCP_CLIENT_IP_ADDRESS0 = "NCSB_DHCP_CLIENT_IP_ADDRESS0";
        public const String NCSB_DHCP_CLIENT_IP_ADDRESS1 = "NCSB_DHCP_CLIENT_IP_ADDRESS1";
        public const String NCSB_DHCP_CLIENT_IP_ADDRESS2 = "NCSB_DHCP_CLIENT_IP_ADDRESS2";
        public const String NCSB_DHCP_CLIENT_IP_ADDRESS3 = "NCSB_DHCP_CLIENT_IP_ADDRESS3";

        public const String NCSB_DHCP_SERVER_IP0 = "NCSB_DHCP_SERVER_IP0";
        public const String NCSB_DHCP_SERVER_IP1 = "NCSB_DHCP_SERVER_IP1";
        public const String NCSB_DHCP_SERVER_IP2 = "NCSB_DHCP_SERVER_IP2";
        public const String NCSB_DHCP_SERVER_IP3 = "NCSB_DHCP_SERVER_IP3";

        public const String NCSB_DHCP_SUBNET_MASK0 = "NCSB_DHCP_SUBNET_MASK0";
        public const String NCSB_DHCP_SUBNET_MASK1 = "NCSB_DHCP_SUBNET_MASK1";
        public const String NCSB_DHCP_SUBNET_MASK2 = "NCSB_DHCP_SUBNET_MASK2";
        public const String NCSB_DHCP_SUBNET_MASK3 = "NCSB_DHCP_SUBNET_MASK3";

        /// <summary>
        /// Not every first-series NCSB_ run has a _1_ twin in this class. NCSB_STATIC_NTP_SERVER_IP
        /// and the two NCSB_DHCP DNS server runs have none, so iterating over twins must skip them.
        /// </summary>
        public const String NCSB_STATIC_SUBNET_1_MASK0 = "NCSB_STATIC_SUBNET_1_MASK0";
        public const String NCSB_STATIC_SUBNET_1_MASK1 = "NCSB_STATIC_SUBNET_1_MASK1";
        public const String NCSB_STATIC_SUBNET_1_MASK2 = "NCSB_STATIC_SUBNET_1_MASK2";
        public const String NCSB_STATIC_SUBNET_1_MASK3 = "NCSB_STATIC_SUBNET_1_MASK3";

        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP0 = "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP0";
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP1 = "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP1";
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP2 = "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP2";
        public const String NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP3 = "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP3";

        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP0 = "NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP0";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP1 = "NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP1";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP2 = "NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP2";
        public const String NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP3 = "NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP3";

        /// <summary>
        /// In the client address twin, the _1_ segment falls between CLIENT_IP and ADDRESS, giving
        /// NCSB_DHCP_CLIENT_IP_1_ADDRESS0 to 3.
        /// </summary>
        public const String NCSB_DHCP_CLIENT_IP_1_ADDRESS0 = "NCSB_DHCP_CLIENT_IP_1_ADDRESS0";
        public const String NCSB_DHCP_CLIENT_IP_1_ADDRESS1 = "NCSB_DHCP_CLIENT_IP_1_ADDRESS1";
        public const String NCSB_DHCP_CLIENT_IP_1_ADDRESS2 = "NCSB_DHCP_CLIENT_IP_1_ADDRESS2";
        public const String NCSB_DHCP_CLIENT_IP_1_ADDRESS3 = "NCSB_DHCP_CLIENT_IP_1_ADDRESS3";

        public const String NCSB_DHCP_SUBNET_1_MASK0 = "NCSB_DHCP_SUBNET_1_MASK0";
        public const String NCSB_DHCP_SUBNET_1_MASK1 = "NCSB_DHCP_SUBNET_1_MASK1";
        public const String NCSB_DHCP_SUBNET_1_MASK2 = "NCSB_DHCP_SUBNET_1_MASK2";
        public const String NCSB_DHCP_SUBNET_1_MASK3 = "NCSB_DHCP_SUBNET_1_MASK3";

        public const String NCSB_DHCP_SERVER_1_IP0 = "NCSB_DHCP_SERVER_1_IP0";
        public const String NCSB_DHCP_SERVER_1_IP1 = "NCSB_DHCP_SERVER_1_IP1";
        public const String NCSB_DHCP_SERVER_1_IP2 = "NCSB_DHCP_SERVER_1_IP2";
        public const String NCSB_DHCP_SERVER_1_IP3 = "NCSB_DHCP_SERVER_1_IP3";

        public const String NCSB_DHCP_NTP_SERVER_1_IP0 = "NCSB_DHCP_NTP_SERVER_1_IP0";
        public const String NCSB_DHCP_NTP_SERVER_1_IP1 = "NCSB_DHCP_NTP_SERVER_1_IP1";
        public const String NCSB_DHCP_NTP_SERVER_1_IP2 = "NCSB_DHCP_NTP_SERVER_1_IP2";
        public const String NCSB_DHCP_NTP_SERVER_1_IP3 = "NCSB_DHCP_NTP_SERVER_1_IP3";

        public const String LOCATION_SUID_RANGE_LIST = "LOCATION_SUID_RANGE_LIST";
        /// <summary>
        /// The unsuffixed NCSB_IPADDRESSFORPROXY plus a digit 0 to 3 yields exactly its four run
        /// names.
        /// </summary>
        public const String NCSB_IPADDRESSFORPROXY = "NCSB_IPADDRESSFORPROXY";
        public const String NCSB_IPADDRESSFORPROXY0 = "NCSB_IPADDRESSFORPROXY0";
        public const String NCSB_IPADDRESSFORPROXY1 = "NCSB_IPADDRESSFORPROXY1";
        public const String NCSB_IPADDRESSFORPROXY2 = "NCSB_IPADDRESSFORPROXY2";
        public const String NCSB_IPADDRESSFORPROXY3 = "NCSB_IPADDRESSFORPROXY3";
        /// <summary>
        /// Another 0-to-3 NETSET_ run. NETSET_INTERNALRADIOSUBNET after it is a single name with no
        /// run.
        /// </summary>
        public const String NETSET_SENSORSERVERIPADDRESS0 = "NETSET_SENSORSERVERIPADDRESS0";
        public const String NETSET_SENSORSERVERIPADDRESS1 = "NETSET_SENSORSERVERIPADDRESS1";
        public const String NETSET_SENSORSERVERIPADDRESS2 = "NETSET_SENSORSERVERIPADDRESS2";
        public const String NETSET_SENSORSERVERIPADDRESS3 = "NETSET_SENSORSERVERIPADDRESS3";
        public const string NETSET_INTERNALRADIOSUBNET = "NETSET_INTERNALRADIOSUBNET";

        /// <summary>
        /// The last six-name run, indexed 0 to 5 like the MAC address runs, under the spelled-out
        /// stem RC_BTPLAINHARDWAREADDRESSSENSOR, not the abbreviated HWADDR stems above.
        /// </summary>
        public const String RC_BTPLAINHARDWAREADDRESSSENSOR0 = "RC_BTPLAINHARDWAREADDRESSSENSOR0";
        public const String RC_BTPLAINHARDWAREADDRESSSENSOR1 = "RC_BTPLAINHARDWAREADDRESSSENSOR1";
        public const String RC_BTPLAINHARDWAREADDRESSSENSOR2 = "RC_BTPLAINHARDWAREADDRESSSENSOR2";
        public const String RC_BTPLAINHARDWAREADDRESSSENSOR3 = "RC_BTPLAINHARDWAREADDRESSSENSOR3";
        public const String RC_BTPLAINHARDWAREADDRESSSENSOR4 = "RC_BTPLAINHARDWAREADDRESSSENSOR4";
        public const String RC_BTPLAINHARDWAREADDRESSSENSOR5 = "RC_BTPLAINHARDWAREADDRESSSENSOR5";
        /// <summary>
        /// A single unindexed name. Its value equals the identifier.
        /// </summary>
        public const String RC_LASTJOBSETUUID = "RC_LASTJOBSETUUID";
    }
}
