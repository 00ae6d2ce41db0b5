using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// State for the radio license activation dialog: the chosen device, its feature lists, and
    /// which sub-dialog is showing.
    /// </summary>
    public class CpsActivateRadioLicenseContext : CpsDeviceLicenseContextBase
    {
        private string _activateSerialNumber;
        private PbaObject _deviceObject;

        /// <summary>
        /// Both feature collections exist from the start, so ClearContext and bindings can use them
        /// before anything is assigned.
        /// </summary>
        private ObservableCollectionFast<CpsFeatureItem> _registeredFeatures = new ObservableCollectionFast<CpsFeatureItem>(); 
        private ObservableCollectionFast<CpsFeatureItem> _selectedFeatures = new ObservableCollectionFast<CpsFeatureItem>();

        private Dictionary<string, List<string>> _preconditionsDictionary;

        private bool _showRegisteredDevices;
        private bool _showAvailableFeatures;
        private bool _multiDeviceConnected;
        private bool _isDeviceCLLCapable; //For end user to select CLL candidate features
        private List<FeatureItem> _selectChangeSource;


        /// <summary>
        /// Serial number of the device being activated.
        /// </summary>
        public string ActivateSerialNumber
        {
            get { return _activateSerialNumber; }
            set
            {
                if (_activateSerialNumber != value)
                {
                    _activateSerialNumber = value;
                    RaisePropertyChanged("ActivateSerialNumber");
                }
            }
        }

        public bool MultipleDevicesConnected
        {
            get { return _multiDeviceConnected; }
            set
            {
                if (value != _multiDeviceConnected)
                {
                    _multiDeviceConnected = value;
                    RaisePropertyChanged("MultipleDevicesConnected");
                }
            }
        }

        public PbaObject SelectedPbaData
        {
            get { return _deviceObject; }
            set
            {
                if (_deviceObject != value)
                {
                    _deviceObject = value;
                    RaisePropertyChanged("SelectedPbaData");
                }
            }
        }
        /// <summary>
        /// Features available for the specified device (identified by titan serial number). The list comes from web service, when user choose
        /// to input titan number.
        /// </summary>
        public ObservableCollectionFast<CpsFeatureItem> RegisteredFeaturesforDevice
        {
            get { return _registeredFeatures; }
            set
            {
                if (value != _registeredFeatures)
                {
                    _registeredFeatures = value;
                    RaisePropertyChanged("RegisteredFeaturesforDevice");
                }
            }
        }

        /// <summary>
        /// Selected features of device being activated during device activation and also the features for deactivation
        /// in device status and deactivation scenario.
        /// </summary>
        public ObservableCollectionFast<CpsFeatureItem> SelectedFeatures
        {
            get { return _selectedFeatures; }
            set
            {
                if (value != _selectedFeatures)
                {
                    _selectedFeatures = value;
                    RaisePropertyChanged("SelectedFeatures");
                }
            }
        }

        public Dictionary<string, List<string>> PreconditionsDictionary
        {
            get
            {
                return _preconditionsDictionary;
            }
            set
            {
                if (_preconditionsDictionary != value)
                {
                    _preconditionsDictionary = value;
                    RaisePropertyChanged("PreconditionsDictionary");
                }
            }
        }

        /// <summary>
        /// FeatureSelectChanaged fires with the new list before the property change is raised, and
        /// it fires even while IsLoading is true.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event FeatureSelectEventHandler FeatureSelectChanaged;

        public List<FeatureItem> SelectChangeSource
        {
            get
            {
                return _selectChangeSource;
            }
            set
            {
                if (_selectChangeSource != value)
                {
                    _selectChangeSource = value;

                    // Subscribers run synchronously inside the setter, before bindings are
                    // notified.
                    if (FeatureSelectChanaged != null)
                    {
                        FeatureSelectChanaged(_selectChangeSource);
                    }
                    // Only the binding notification is suppressed during loading. The event above
                    // still fires.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectChangeSource");
                    }
                }
            }
        }

        public delegate void FeatureSelectEventHandler(List<FeatureItem> value);

        //Display available features dialog only when user has manually
        //selected device from devices list and is activating device.
        public bool ShowAvailableFeaturesDlg
        {
            get { return _showAvailableFeatures;  }
            set
            {
                if (value != _showAvailableFeatures)
                {
                    _showAvailableFeatures = value;
                    
                    // Reading the property after the assignment shows the new value. Because the
                    // other setter guards on equality, this does not loop.
                    if (ShowAvailableFeaturesDlg)
                    {
                        ShowRegisteredDevicesDlg = false;
                    }
                    RaisePropertyChanged("ShowAvailableFeaturesDlg");
                }
            }
        }

        //Display list of devices and their details, this dialog is used for registered device list
        //used for deactivation and device status.
        public bool ShowRegisteredDevicesDlg
        {
            get { return _showRegisteredDevices; }
            set
            {
                _showRegisteredDevices = value;
                // Setting this to true clears ShowAvailableFeaturesDlg. That setter then sees
                // false and does not call back into this one.
                if (ShowRegisteredDevicesDlg)
                {
                    ShowAvailableFeaturesDlg = false;
                }
                RaisePropertyChanged("ShowRegisteredDevicesDlg");
            }
        }

        //Activate radio license dialog will be displayed if this property is true.
        //Ths size is bigger than available feature dialog
        public bool IsCLLCapableDevice
        {
            get { return _isDeviceCLLCapable;}
            set
            {
                if (value != _isDeviceCLLCapable)
                {
                    _isDeviceCLLCapable = value;

                    RaisePropertyChanged("IsCLLCapableDevice");
                }
            }
        }

        /// <summary>
        /// The order does not change the outcome, because each flag clears the other when set.
        /// </summary>
        public void ShowRegisteredDevices()
        {
            ShowAvailableFeaturesDlg = false;
            ShowRegisteredDevicesDlg = true;
        }

        public void ShowAvailableFeatures()
        {
            ShowAvailableFeaturesDlg = true;
            ShowRegisteredDevicesDlg = false;
        }

        /// <summary>
        /// Clears all unless clearAll is false; then only the error message is reset and the device
        /// selection is kept.
        /// The null-conditional calls allow the feature collections to have been replaced with
        /// null.
        /// </summary>
        public void ClearContext(bool clearAll = true)
        {
            if (clearAll)
            {
                SelectedFeatures?.Clear();
                RegisteredFeaturesforDevice?.Clear();
                SelectedPbaData = null;
                ActivateSerialNumber = string.Empty;
            }
            ExceptionMessage = string.Empty;
        }
    }
}
