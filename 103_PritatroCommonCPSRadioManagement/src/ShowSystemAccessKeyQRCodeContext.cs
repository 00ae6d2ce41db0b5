/*
 * Holds the text a view encodes as a system access key QR code. It starts from a fixed default
 * until QRCodeData is assigned, and replacing it raises a change notice.
 */
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowSystemAccessKeyQRCodeContext : ContextBase
    {
        private const string DefaultQRCode = "Pritatro Solutions";
        private string _qrCodeData = DefaultQRCode;
        /// <summary>
        /// QRCode Data
        /// </summary>
        public string QRCodeData
        {
            get => _qrCodeData;
            set
            {
                if (_qrCodeData != value)
                {
                    _qrCodeData = value;
                    RaisePropertyChanged(nameof(QRCodeData));
                }
            }
        }
    }
}
