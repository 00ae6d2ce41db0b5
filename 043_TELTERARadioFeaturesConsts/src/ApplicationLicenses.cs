/*
 * Declares, as public constants, the license-name strings for two applications.
 */
namespace TELTERA.RadioFeatures.Consts
{
    #region Applications

    public class ApplicationLicenses
    {
        public const string hkpMCSApplications = "HKP_MCS_Applications";
        public const string siDeviceWirelessAudio = "Si_Device_Wireless_Audio";
    }
    #endregion
}
