using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Wi-Fi encryption of a network. The description is the text shown in the list
    /// (WiFiEncryptionModeUtility.LoadEncryptions); WPA/WPA2 is written "WPA/WPA2 PSK", as the QR
    /// code command writes it.
    /// </summary>
    public enum WiFiEncryptionMode
    {
        [Description("None")]
        None,
        [Description("Enhanced Open")]
        Enhanced_Open,
        [Description("WPA/WPA2 PSK")]
        Wpa_Wpa2Psk,
    }
}
