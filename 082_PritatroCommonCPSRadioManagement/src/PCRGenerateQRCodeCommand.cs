/*
 * Enables PCR QR-code generation only when the Wi-Fi SSID is set and either the encryption is open
 * or a password exists, and then applies the base check.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrGenerateQrCodeCommand: GenerateQrCodeCommand
    {
        #region public methods

        public override bool CanExecute(params object[] paras)
        {
            var context = paras[0] as GenerateQRCodeContext;
            // The checks short-circuit, so the base check runs only when both Wi-Fi checks pass.
            // paras[0] must be a GenerateQRCodeContext with WiFi set, because both are
            // dereferenced directly.
            return IsPasswordSetForNoOpenEncryption(context) && IsSsidSet(context) && base.CanExecute(paras);
        }
        #endregion


        #region private methods

        private bool IsPasswordSetForNoOpenEncryption(GenerateQRCodeContext context)
        {
            return WiFiEncryptionModeUtility.IsWiFiEncryptionModeDescriptionOpen(context.WiFi!.MkzEncryption)
                   || !string.IsNullOrEmpty(context.WiFi!.Password);
        }

        private bool IsSsidSet(GenerateQRCodeContext context)
        {
            return !string.IsNullOrEmpty(context.WiFi!.SSID);
        }
        #endregion
    }
}
