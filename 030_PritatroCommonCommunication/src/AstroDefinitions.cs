/*
 * Holds only compile-time constants for the communication code, with no state and nothing to
 * construct. They cover packet size limits, one discovery timeout, ushort component type codes,
 * one-byte firmware version type codes, four-character PSDT resource identifiers, and a few path,
 * extension and length values. The resource identifiers come in lettered partition sets, and the
 * A/B members are the kind of string pair that IOControllerFlash's section methods choose between
 * by active partition number. Every member is const, so its value is copied into each use site at
 * compile time, and a changed value takes effect only where the using code is rebuilt.
 */
namespace Pritatro.Common.Communication
{

    /// <summary>
    /// Defines useful constants for usage across the ASTRO Sequence Manager 
    /// </summary>
    internal static class ASTRODefinitions
    {
        #region Communication Constants

        /// <summary>
        /// Default communication timeout for wired discovery.
        /// </summary>
        public const int DefaultWiredDiscoveryCommTimeout = 15000;

        /// <summary>
        /// The maximum packet size supported by the software.
        /// </summary>
        public const int MaxTransportPacketSize = 1400;
        /// <summary>
        /// This cap is lower than the general MaxTransportPacketSize of 1400. Each transport has
        /// its own constant, so code sized by one cap is unaffected when another cap changes, and
        /// nothing here enforces that a transport cap stays at or below the general maximum.
        /// </summary>
        public const int MaxLegacyOTAPTransportPacketSize = 1000;
        /// <summary>
        /// This holds the same value as MaxTransportPacketSize but is a separate constant, so the
        /// two can drift apart. Raising it above 1400 would exceed the stated software maximum.
        /// </summary>
        public const int MaxFileOTAPTransportPacketSize = 1400;
        /// <summary>
        /// This also equals the general 1400 maximum, which leaves the legacy OTAP cap as the only
        /// transport limit that differs.
        /// </summary>
        public const int MaxFileWiFiTransportPacketSize = 1400;

        /// <summary>
        /// 2044 is the same number as SingleInstanceEndType further down (0x7fc = 7 × 256 + 252 =
        /// 2044), held here as an int and there as a ushort. Nothing ties the two together, so a
        /// change to one must be repeated on the other for them to keep agreeing.
        /// </summary>
        public const int EndSingleInstanceItems = 2044; 
        #endregion Communication Constants

        #region String Constants

        /// <summary>
        /// The value is kept as text in a zero-padded, dot-separated form rather than as a number.
        /// How it orders against another version therefore depends on the parsing or string
        /// comparison applied by the code that reads it.
        /// </summary>
        public const string MinimumAstroFilePSDT = "06.70.00";

        /// <summary>
        /// Radio Application Info File CompType
        /// </summary>
        public const ushort RadAppInfoCmpType = 0x0401;

        /// <summary>
        /// Radio Application Info System Release Number offset
        /// </summary>
        public const ushort RadAppInfoCmpExtSysRelVerOffset = 72;

        /// <summary>
        /// Radio Protection Info File CompType
        /// </summary>
        public const ushort constRadProtectionInfoCmpType = 0x0384;

        /// <summary>
        /// Encrypted Pin/Password File CompType
        /// </summary>
        public const ushort constEncryptedPINPSWDCmpType = 0x047E;

        /// <summary>
        /// Feature Descriptor File CompType
        /// </summary>
        public const ushort FeatDescrCmpType = 0x385;

        /// <summary>
        /// Feature Descriptor File CompType Format 2
        /// </summary>
        public const ushort constMDFCmpType = 0x387;

        /// <summary>
        /// Radio Wide Pin File CompType
        /// </summary>
        public const ushort constRadioWidePin = 0x0404;

        /// <summary>
        /// Data configuration CDA CompType
        /// </summary>
        public const ushort DATA_CFG_CDA = 0x403;

        /// <summary>
        /// Radio Alias file
        /// </summary>
        public const ushort RadioAliasType = 0x402;

        #region Firmware Components
        /// <summary>
        /// HOST version
        /// </summary>
        public const byte HOST_VER_TYPE = 0x00;

        /// <summary>
        /// DSP version
        /// </summary>
        public const byte DSP_VER_TYPE = 0x10;

        /// <summary>
        /// The "psdt" version
        /// </summary>
        public const byte PSDT_VER_TYPE = 0x50;

        /// <summary>
        /// MCU version type
        /// </summary>
        public const byte MACE_VER_TYPE = 0x23;

        /// <summary>
        /// Nautilus version type
        /// </summary>
        public const byte NAUT_VER_TYPE = 0x68;

        /// <summary>
        /// CH version type
        /// </summary>
        public const byte CH_VER_TYPE = 0x70;

        /// <summary>
        /// Codeplug version type
        /// </summary>
        public const byte CPG_VER_TYPE = 0x42;

        /// <summary>
        /// CPS Support Items version type
        /// </summary>
        public const byte CSD_VER_TYPE = 0x43;
        #endregion Firmware Components

        #region PSDT resource ids
        /// <summary>
        /// PSDT PSDT radio partition A software resource id.
        /// </summary>
        public const string PSDT_PSDT_A_ID = "PDTA";

        /// <summary>
        /// PSDT PSDT radio partition B software resource id.
        /// </summary>
        public const string PSDT_PSDT_B_ID = "PDTB";

        /// <summary>
        /// PSDT PSDT radio partition C software resource id.
        /// </summary>
        public const string PSDT_PSDT_C_ID = "PDTC";

        /// <summary>
        /// PSDT Security partition A software resource id.
        /// </summary>
        public const string PSDT_SECURITY_A_ID = "SECA";

        /// <summary>
        /// PSDT Security partition B software resource id.
        /// </summary>
        public const string PSDT_SECURITY_B_ID = "SECB";

        /// <summary>
        /// PSDT Host firmware partition A image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_A_ID = "HFWA";

        /// <summary>
        /// PSDT Host firmware partition B image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_B_ID = "HFWB";

        /// <summary>
        /// PSDT Host firmware partition C image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_C_ID = "HFWC";

        /// <summary>
        /// PSDT Host firmware partition S image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_S_ID = "HFWS";

        /// <summary>
        /// PSDT DSP firmware partition A image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_A_ID = "DFWA";

        /// <summary>
        /// PSDT DSP firmware partition B image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_B_ID = "DFWB";

        /// <summary>
        /// PSDT DSP firmware partition C image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_C_ID = "DFWC";

        /// <summary>
        /// PSDT DSP firmware partition D image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_D_ID = "DFWD";

        /// <summary>
        /// PSDT Nautilus image on block A on radios that have separate Nautilus partition
        /// </summary>
        public const string PSDT_NAUTILUS_IMAGE_A_ID = "NTLA";

        /// <summary>
        /// PSDT Nautilus image on block B on radios that have separate Nautilus partition
        /// </summary>
        public const string PSDT_NAUTILUS_IMAGE_B_ID = "NTLB";

        /// <summary>
        /// PSDT MCU firmware partition image resource id.
        /// </summary>
        public const string PSDT_MACE_FIRMWARE_ID = "CFWI";

        /// <summary>
        /// PSDT MCU firmware partition C image resource id.
        /// </summary>
        public const string PSDT_MACE_FIRMWARE_C_ID = "CFWC";

        /// <summary>
        /// PSDT codeplug partition A software resource id.
        /// </summary>
        public const string PSDT_CODEPLUG_A_ID = "CPGA";

        /// <summary>
        /// PSDT codeplug partition B software resource id.
        /// </summary>
        public const string PSDT_CODEPLUG_B_ID = "CPGB";

        /// <summary>
        /// PSDT CPS Support Items partition A software resource id.
        /// </summary>
        public const string PSDT_CPS_SUPP_A_ID = "CPSA";

        /// <summary>
        /// PSDT CPS Support Items partition B software resource id.
        /// </summary>
        public const string PSDT_CPS_SUPP_B_ID = "CPSB";

        /// <summary>
        /// PSDT UCL partition A software resource id.
        /// </summary>
        public const string PSDT_UCL_A_ID = "UCLA";

        /// <summary>
        /// PSDT UCL partition B software resource id.
        /// </summary>
        public const string PSDT_UCL_B_ID = "UCLB";
        #endregion PSDT resource ids

        /// <summary>
        /// Language pack file path
        /// </summary>
        public const string LANG_PACK_FILE_PATH = @"/LANGUAGE/";

        /// <summary>
        /// Extension of the manifest file
        /// </summary>
        public const string MANIFEST_EXT = @".mnf";

        /// <summary>
        /// End type of the single instance items
        /// </summary>
        public const ushort SingleInstanceEndType = 0x7fc;


        /// <summary>
        /// Ish check sum Length
        /// </summary>
        public const int IshCheckSumLength = 2;
        #endregion String Constants
    }
}
