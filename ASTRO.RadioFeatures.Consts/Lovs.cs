using System;
using System.Collections.Generic;

namespace ASTRO.RadioFeatures.Consts
{
    /// <summary>
    /// Conventional system type; members in the order of AstroSystemSubType, which 045 maps them to. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class CnvSysGeneralSystemType_A13262_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_ASTRO = new KeyValuePair<string, int?>("ID_ASTRO", 0);
        public static readonly KeyValuePair<string, int?> ID_DVRS = new KeyValuePair<string, int?>("ID_DVRS", 1);
        public static readonly KeyValuePair<string, int?> ID_MDC = new KeyValuePair<string, int?>("ID_MDC", 2);
        public static readonly KeyValuePair<string, int?> ID_QCII = new KeyValuePair<string, int?>("ID_QCII", 3);
    }

    /// <summary>
    /// ARS mode of a data profile; the numbers are the stored ones (045's CE_ARSARSMode). Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class DataProfFeaturesARSMode_A7465_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_SERVER = new KeyValuePair<string, int?>("ID_SERVER", 1);
        public static readonly KeyValuePair<string, int?> ID_NONSERVER = new KeyValuePair<string, int?>("ID_NONSERVER", 3);
        public static readonly KeyValuePair<string, int?> ID_ENHANCEDSERVER = new KeyValuePair<string, int?>("ID_ENHANCEDSERVER", 5);
    }

    /// <summary>
    /// Data profile type; the numbers are the stored ones (045's CE_DataProfileType). Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class DataProfGeneralDataProfileType_A21320_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_TRUNKING = new KeyValuePair<string, int?>("ID_TRUNKING", 0);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONAL = new KeyValuePair<string, int?>("ID_CONVENTIONAL", 1);
        public static readonly KeyValuePair<string, int?> ID_BROADBANDONLY = new KeyValuePair<string, int?>("ID_BROADBANDONLY", 2);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALBROADBAND = new KeyValuePair<string, int?>("ID_CONVENTIONALBROADBAND", 3);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGBROADBAND = new KeyValuePair<string, int?>("ID_TRUNKINGBROADBAND", 4);
    }

    /// <summary>
    /// Packet data mode of a data profile; the numbers are the stored ones (045's CE_PacketDataMode). Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class DataProfGeneralPacketDataMode_A8689_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_FNE = new KeyValuePair<string, int?>("ID_FNE", 0);
        public static readonly KeyValuePair<string, int?> ID_REPEATED = new KeyValuePair<string, int?>("ID_REPEATED", 1);
        public static readonly KeyValuePair<string, int?> ID_DIRECT = new KeyValuePair<string, int?>("ID_DIRECT", 2);
    }

    /// <summary>
    /// Bluetooth DUN peer IP assignment of a data profile; the numbers are the stored ones. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class DataProfilesGeneralBTDUNPeerIPAddressAssignmentType_A41128_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DYNAMIC = new KeyValuePair<string, int?>("ID_DYNAMIC", 0);
        public static readonly KeyValuePair<string, int?> ID_STATIC = new KeyValuePair<string, int?>("ID_STATIC", 1);
    }

    /// <summary>
    /// Data-wide Bluetooth DUN peer IP assignment; the numbers are the stored ones (045 writes them as they are). Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class DataWideGeneralBTDUNPeerIPAddressAssignmentType_A41124_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DYNAMIC = new KeyValuePair<string, int?>("ID_DYNAMIC", 0);
        public static readonly KeyValuePair<string, int?> ID_STATIC = new KeyValuePair<string, int?>("ID_STATIC", 1);
    }

    /// <summary>
    /// Owner advanced key type; numbered in order. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class RadWideGeneralOwnerAdvancedKeyType_A38663_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_ADVANCEDSYSTEMKEY = new KeyValuePair<string, int?>("ID_ADVANCEDSYSTEMKEY", 0);
        public static readonly KeyValuePair<string, int?> ID_ADVANCEDWACNKEY = new KeyValuePair<string, int?>("ID_ADVANCEDWACNKEY", 1);
    }

    /// <summary>
    /// Secure operation; the numbers are the stored ones (045's CE_SecureWide_SecureOperation). Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class SecWideGeneralSecureOperation_A9067_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_HARDWARE = new KeyValuePair<string, int?>("ID_HARDWARE", 1);
        public static readonly KeyValuePair<string, int?> ID_SOFTWARE = new KeyValuePair<string, int?>("ID_SOFTWARE", 2);
    }

    /// <summary>
    /// The fixed choice of the data profile selection of a trunking system; the other choices are profile names. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysGeneralDataProfileSelection_A19449_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DATADISABLED = new KeyValuePair<string, int?>("ID_DATADISABLED", 0);
    }

    /// <summary>
    /// The fixed choice of the dynamic regrouping zone. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysFeaturesZone_A9717_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONE_1 = new KeyValuePair<string, int?>("ID_NONE_1", 0);
    }

    /// <summary>
    /// The fixed choice of the dynamic regrouping channel. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysFeaturesChannel_A7647_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONE_1 = new KeyValuePair<string, int?>("ID_NONE_1", 0);
    }

    /// <summary>
    /// Failsoft secure/clear strapping; the member the constraints compare with. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysSecureMultikeyFailsoftSecureClearStrapping_43479_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CLEAR = new KeyValuePair<string, int?>("ID_CLEAR", 0);
    }

    /// <summary>
    /// Private call secure/clear strapping; the member the constraints compare with. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysSecureMultikeyPrivateCallSecureClearStrapping_43477_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CLEAR = new KeyValuePair<string, int?>("ID_CLEAR", 0);
    }

    /// <summary>
    /// Interconnect secure/clear strapping; the member the constraints compare with. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysSecureMultikeyInterconnectSecureClearStrapping_43478_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CLEAR = new KeyValuePair<string, int?>("ID_CLEAR", 0);
    }

    /// <summary>
    /// Dynamic regrouping secure/clear strapping; the member the constraints compare with. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class TrkSysSecureMultikeyDynamicSecureClearStrapping_43489_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CLEAR = new KeyValuePair<string, int?>("ID_CLEAR", 0);
    }

    /// <summary>
    /// Primary band option of the radio; numbered in order. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class RadInfoLabtoolPrimaryBands_A23987_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_QA00570VHF = new KeyValuePair<string, int?>("ID_QA00570VHF", 0);
        public static readonly KeyValuePair<string, int?> ID_QA00571UHFRANGE1 = new KeyValuePair<string, int?>("ID_QA00571UHFRANGE1", 1);
        public static readonly KeyValuePair<string, int?> ID_QA00572UHFRANGE2 = new KeyValuePair<string, int?>("ID_QA00572UHFRANGE2", 2);
        public static readonly KeyValuePair<string, int?> ID_QA005697800MHZ = new KeyValuePair<string, int?>("ID_QA005697800MHZ", 3);
        public static readonly KeyValuePair<string, int?> ID_QA03056900MHZ = new KeyValuePair<string, int?>("ID_QA03056900MHZ", 4);
        public static readonly KeyValuePair<string, int?> ID_QA048328900MHZ = new KeyValuePair<string, int?>("ID_QA048328900MHZ", 5);
        public static readonly KeyValuePair<string, int?> ID_GA00307VHFHP = new KeyValuePair<string, int?>("ID_GA00307VHFHP", 6);
        public static readonly KeyValuePair<string, int?> ID_GA00342UHFR1HP = new KeyValuePair<string, int?>("ID_GA00342UHFR1HP", 7);
    }

    /// <summary>
    /// Secondary band option of the radio; numbered in order. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class RadInfoLabtoolSecondaryBands_A23988_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_QA00574VHF = new KeyValuePair<string, int?>("ID_QA00574VHF", 0);
        public static readonly KeyValuePair<string, int?> ID_QA00575UHFRANGE1 = new KeyValuePair<string, int?>("ID_QA00575UHFRANGE1", 1);
        public static readonly KeyValuePair<string, int?> ID_QA00576UHFRANGE2 = new KeyValuePair<string, int?>("ID_QA00576UHFRANGE2", 2);
        public static readonly KeyValuePair<string, int?> ID_QA005737800MHZ = new KeyValuePair<string, int?>("ID_QA005737800MHZ", 3);
        public static readonly KeyValuePair<string, int?> ID_GA00309VHFHP = new KeyValuePair<string, int?>("ID_GA00309VHFHP", 4);
        public static readonly KeyValuePair<string, int?> ID_GA00344UHFR1HP = new KeyValuePair<string, int?>("ID_GA00344UHFR1HP", 5);
    }

    /// <summary>
    /// 7/800 MHz band option of the radio. Each key is the member's name.
    /// </summary>
    [Serializable]
    public static class RadInfoLabtoolQA00569_7800MHZ_A42596_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_7800MHZ = new KeyValuePair<string, int?>("ID_7800MHZ", 0);
    }
}
