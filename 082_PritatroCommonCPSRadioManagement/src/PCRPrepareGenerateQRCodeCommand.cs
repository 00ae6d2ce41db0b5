/*
 * Builds a new PCR QR-code context and shows the generate dialog. The context has an empty Wi-Fi
 * entry, languages from "localesPcr.csv", country codes, time zones and the encryption list, with
 * the QR code disabled, default data and a light-gray foreground.
 */
using System.Windows.Media;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrPrepareGenerateQrCodeCommand : PrepareGenerateQrCodeCommand
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = new GenerateQRCodeContext
            {
                WiFi = new WiFi(),
                Languages = LoadLanguages("localesPcr.csv"),
                CountryCodes = LoadCountryCode(),
                TimeZones = LoadTimeZone(),
                QRCodeEnable = false,
                QRCodeData = DEFAULT_QRCODE,
                QRCodeForeground = Brushes.LightGray,
                Encryptions = WiFiEncryptionModeUtility.LoadEncryptions
            };

            Interaction.ShowGenerateQRCodeDialog(context);
            return null;
        }
        public override bool CanExecute(params object[] paras)
        {
            // Enabled only when RadioCentral is set. base.CanExecute is called with no arguments,
            // not with paras.
            return (RuntimeInfo.RadioCentral && base.CanExecute());
        }
    }
}
