/*
 * Holds the choices and results a QR code generation view binds to: lookup lists, Wi-Fi entries
 * and sets, and the generated QR text with its enable flag and brush. Only some properties raise
 * change notices. The lookup lists, WiFi, WiFiSets and SelectedWiFi are plain auto-properties, so
 * a bound view sees new values there only when it reads them again. Encryptions, WiFis,
 * SelectedWiFiSet and the QR properties notify when their reference or value is replaced.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class GenerateQRCodeContext : ContextBase
    {
        /// <summary>
        /// The three lookup lists start empty, so callers can add to them without a null check;
        /// adding items raises no notice.
        /// </summary>
        public List<string> CountryCodes { get; set; } = new List<string>();

        public List<string> Languages { get; set; } = new List<string>();

        public List<string> TimeZones { get; set; } = new List<string>();

        public GenerateQRCodeContext()
        {

        }

        public WiFi WiFi { get; set; }


        /// <summary>
        /// Starts empty; the setter only notices replacing the whole list, not changes to its
        /// items.
        /// </summary>
        private List<string> encryptions = new List<string>();

        public List<string> Encryptions
        {
            get => encryptions;
            set
            {
                if (encryptions != value)
                {
                    encryptions = value;
                    RaisePropertyChanged(nameof(Encryptions));
                }
            }
        }

        public IList<Pritatro.CommonCPS.Server.EntityModel.RecordSummary> WiFiSets { get; set; }

        private Pritatro.CommonCPS.Server.EntityModel.RecordSummary selectedWiFiSet;

        public Pritatro.CommonCPS.Server.EntityModel.RecordSummary SelectedWiFiSet
        {
            get => selectedWiFiSet;
            set
            {
                if (selectedWiFiSet != value)
                {
                    selectedWiFiSet = value;
                    RaisePropertyChanged(nameof(SelectedWiFiSet));
                }
            }
        }

        /// <summary>
        /// Null until a collection is assigned; after that, item changes are reported by the
        /// ObservableCollection itself.
        /// </summary>
        private ObservableCollection<WiFi> wifis;

        public ObservableCollection<WiFi> WiFis
        {
            get => wifis;
            set
            {
                if (value != wifis)
                {
                    wifis = value;
                    RaisePropertyChanged(nameof(WiFis));
                }
            }
        }

        public WiFi SelectedWiFi { get; set; }

        private bool qrCodeEnable;

        public bool QRCodeEnable
        {
            get => qrCodeEnable;
            set
            {
                if (qrCodeEnable != value)
                {
                    qrCodeEnable = value;
                    RaisePropertyChanged(nameof(QRCodeEnable));
                }
            }
        }

        private Brush qrCodeForeground;
        public Brush QRCodeForeground
        {
            get => qrCodeForeground;
            set
            {
                if (qrCodeForeground != value)
                {
                    qrCodeForeground = value;
                    RaisePropertyChanged(nameof(QRCodeForeground));
                }
            }
        }

        private string qrCodeData;
        public string QRCodeData
        {
            get => qrCodeData;
            set
            {
                if (qrCodeData != value)
                {
                    qrCodeData = value;
                    RaisePropertyChanged(nameof(QRCodeData));
                }
            }
        }

    }
}
