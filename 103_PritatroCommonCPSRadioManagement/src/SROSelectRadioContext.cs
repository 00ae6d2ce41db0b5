/*
 * Holds the device list and selection for choosing radios in a software operation, plus the mode
 * and description given at construction. In recover mode, the default collection view of Devices
 * is filtered to USB-connected items. The filter is reapplied whenever IsRecover changes.
 * IsCancelled starts true, so a dialog closed without confirming reads as cancelled.
 */
using System.ComponentModel;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context for Software Recover Operation UI
    /// </summary>
    public class SROSelectRadioContext : ContextBase
    {   
        public SROSelectRadioContext(string description, SROOperationMode operationMode)
        {
            this.devices = new ObservableCollectionFast<SRODeviceItem>();
            this.selectedDevices = new ObservableCollectionFast<SRODeviceItem>();
            IsCancelled = true;
            Description = description;
            OperationMode = operationMode;
            // The field is set directly, so the device filter is applied here at construction; it
            // is applied again whenever IsRecover later changes.
            this.isRecover = operationMode == SROOperationMode.Recover;
            RefreshSupportedDevicesList();
        }

        public ObservableCollectionFast<SRODeviceItem> Devices
        {
            get => devices;
            set
            {
                if (devices != value)
                {
                    devices = value;
                    RaisePropertyChanged(nameof(Devices));
                }
            }
        }

        public ObservableCollectionFast<SRODeviceItem> SelectedDevices
        {
            get => selectedDevices;
            set
            {
                if (selectedDevices != value)
                {
                    selectedDevices = value;
                    RaisePropertyChanged(nameof(SelectedDevices));
                }
            }
        }

        public bool IsRecover
        {
            get => isRecover;
            set
            {
                if (isRecover != value)
                {
                    isRecover = value;
                    RaisePropertyChanged(nameof(IsRecover));
                    RefreshSupportedDevicesList();
                }
            }
        }

        private void RefreshSupportedDevicesList()
        {
            // The filter is attached to the default view of the collection held at this moment. A
            // collection assigned later through Devices has its own default view and stays
            // unfiltered until IsRecover changes again.
            ICollectionView view = CollectionViewSource.GetDefaultView(Devices);
            if (isRecover)
            {
                 // Items are cast to SRODeviceItem; any item whose ConnectionMode is not USB is
                 // hidden while recover mode is on.
                 view.Filter = d => (d as SRODeviceItem).ConnectionMode == SROConnectionMode.USB;
            }
            else
            {
                view.Filter = null;
            }
        }

        public bool IsCancelled { get; set; }

        public SROOperationMode OperationMode { get; }

        public string Description { get; }

        public SROWriteRadioContext WriteRadioContext { get; set; }

        /// <summary>
        /// True only when Utility.GetBLL_PAC() returns PCR and the mode is Upgrade or Recover; it
        /// is recomputed on each read and raises no change notice.
        /// </summary>
        public bool IsRecoverSupport =>
            (Utility.GetBLL_PAC() == CommonDBConstants.PACType.PCR) &&
            (OperationMode == SROOperationMode.Upgrade || OperationMode == SROOperationMode.Recover);

        private ObservableCollectionFast<SRODeviceItem> devices;
        private ObservableCollectionFast<SRODeviceItem> selectedDevices;
        private bool isRecover;
    }
}
