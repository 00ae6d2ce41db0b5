namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The application licence a feature name stands for (Utility.GetAppLicenseTypeByName maps
    /// RMSERVER_RM, TRBOCPS_25KHZ ... in this order; any other name is AndroidEMEA). No caller
    /// shows their numbers, so they are numbered in order. The UI models (FeatureInfo) name the
    /// same licences by what they enable, and the device operations by the feature name they pass
    /// (TRBOCPS_25KHZ ...): those are aliases.
    /// </summary>
    public enum AppLicenseType
    {
        Android,
        TRBOCPS_Purchased,
        TRBOCPS_NPSPAC,
        TRBOCPS_RRP,
        TRBOCPS_NONSPAINFREQ,
        TRBOCPS_NONKOREAANALOGCHAN,
        HKP_MCS_Applications,
        Si_Device_Wireless_Audio,
        AndroidEMEA,
        CanadaSupport,
        RSS_ONLINE_POD,

        RadioManagement = Android,
        Hz25kHzChannels = TRBOCPS_Purchased,
        NPSPACChannel = TRBOCPS_NPSPAC,
        ConventionalRomaing = TRBOCPS_RRP,
        NonSpainFrequencies = TRBOCPS_NONSPAINFREQ,
        NonKoreaAnalogChannels = TRBOCPS_NONKOREAANALOGCHAN,
        MCSDetailedSettings = HKP_MCS_Applications,
        SiDevice = Si_Device_Wireless_Audio,
        ANALOG_25KHZ_CHANNEL = TRBOCPS_Purchased,
        Business25KHZ = TRBOCPS_Purchased,
        Permanent = TRBOCPS_Purchased,
        NPSPAC_CHANNEL = TRBOCPS_NPSPAC,
        REGISTRATION_ROAMING_POD = TRBOCPS_RRP,
        NO_SPA_FOR_ANALOG_CHANNELS = TRBOCPS_NONSPAINFREQ,
        SpainSupport = TRBOCPS_NONSPAINFREQ,
        NO_NONKOREAANALOG_CHANNELS = TRBOCPS_NONKOREAANALOGCHAN,
        KoreaSupport = TRBOCPS_NONKOREAANALOGCHAN,
    }
}
