using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context of the select-firmware dialog used to upgrade or recover radios: the radios, the
    /// firmwares offered for the chosen codeplug version and the choice made. Its validator
    /// rebuilds Firmwares when SelectedCodeplug changes.
    /// </summary>
    public class SelectFirmwareContext : ContextBase
    {
        private ObservableCollection<Firmware> firmwares;
        private Firmware selectedFirmware;
        private string selectedCodeplug;

        public ObservableCollection<RadioBase> Radios { get; set; }

        /// <summary>
        /// The templates whose radios are upgraded, when the upgrade starts from templates.
        /// </summary>
        public ObservableCollection<TemplateBase> Templates { get; set; }

        /// <summary>
        /// Every firmware that fits the highest codeplug version; Firmwares is filtered from it.
        /// </summary>
        public ObservableCollection<Firmware> FirmwaresForMaxCodeplugVersion { get; set; }

        public string MaxCodeplugVersion { get; set; }

        public ObservableCollection<Firmware> Firmwares
        {
            get { return firmwares; }
            set
            {
                if (value != firmwares)
                {
                    firmwares = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Firmwares");
                    }
                }
            }
        }

        public Firmware SelectedFirmware
        {
            get { return selectedFirmware; }
            set
            {
                if (value != selectedFirmware)
                {
                    selectedFirmware = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectedFirmware");
                    }
                }
            }
        }

        public string SelectedCodeplug
        {
            get { return selectedCodeplug; }
            set
            {
                if (value != selectedCodeplug)
                {
                    selectedCodeplug = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectedCodeplug");
                    }
                }
            }
        }

        /// <summary>
        /// The firmware is written back to the radios (recover) rather than upgraded.
        /// </summary>
        public bool IsRecover { get; set; }

        public bool IsSingleRadioOperation { get; set; }

        /// <summary>
        /// The job the upgrade or recover command started.
        /// </summary>
        public BatchOperationJobContainer JobContainer { get; set; }
    }
}
