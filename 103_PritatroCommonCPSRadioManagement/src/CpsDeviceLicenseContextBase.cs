using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The shared base for the license dialogs: status rows, device lists, and three status view
    /// modes.
    /// </summary>
    public class CpsDeviceLicenseContextBase : SelectDeviceContext
    {
        /// <summary>
        /// This is protected so that the register context can expose the same list under a second
        /// property name.
        /// </summary>
        protected ObservableCollectionFast<CpsDeviceLicenseStatus> _licenseStatusList = new ObservableCollectionFast<CpsDeviceLicenseStatus>();
        private ObservableCollectionFast<DeviceUiModel> _devicesForLicensing = new ObservableCollectionFast<DeviceUiModel>();
        private ObservableCollectionFast<DeviceUiModel> _selectedDevicesEditMode = new ObservableCollectionFast<DeviceUiModel>();
        private string _statusCaption;
        private bool _displaySerialNumberOnly;
        private bool _displayFeatureAndStatus;
        private bool _displayAllFields;
        private bool _displayUpdateButton;


        #region Public Properties
        /// <summary>
        /// For license update dialog.
        /// </summary>
        public ObservableCollectionFast<CpsDeviceLicenseStatus> LicenseStatusList
        {
            get { return _licenseStatusList; }
            set
            {
                if (value != _licenseStatusList)
                {
                    _licenseStatusList = value;
                    RaisePropertyChanged("LicenseStatusList");
                }
            }
        }

        /// <summary>
        /// All devices are displayed in the service software. The Devices listed in service software have two types:
        /// - Standalone devices connected in reading radio mode.
        /// - Device list uploaded from configuration file, which cannot be connected ot service software.
        /// 
        /// Availabilities of devices are categorized as 
        /// - Invalid
        /// - Programmable
        /// - Programmable and Valid
        ///  
        /// </summary>
        public ObservableCollectionFast<DeviceUiModel> DevicesForLicensing
        {
            get { return _devicesForLicensing; }
            set
            {
                if (value != _devicesForLicensing)
                {
                    _devicesForLicensing = value;
                    RaisePropertyChanged("DevicesForLicensing");
                }
            }
        }

        /// <summary>
        /// This container stored selected device list on Recover or Update license dialog page.
        /// Devices stored in this container has connect state.
        /// All fields are loaded through server communication.
        /// </summary>
        public ObservableCollectionFast<DeviceUiModel> SelectedDevicesEditMode
        {
            get { return _selectedDevicesEditMode; }
            set
            {
                if (value != _selectedDevicesEditMode)
                {
                    _selectedDevicesEditMode = value;
                    RaisePropertyChanged("SelectedDevicesEditMode");
                }
            }
        }

        /// <summary>
        /// Caption of SelectDevice dialog when the page is opened to check status license.
        /// </summary>
        public string StatusCaption
        {
            get { return _statusCaption; }
            set
            {
                if (value != _statusCaption)
                {
                    _statusCaption = value;
                    RaisePropertyChanged("StatusCaption");
                }
            }
        }

        /// <summary>
        /// True to display serial number in feature deactivation page, when user has connected to the device.
        /// </summary>
        public bool DisplaySerialNumberOnly
        {
            get { return _displaySerialNumberOnly; }
            set
            {
                if (value != _displaySerialNumberOnly)
                {
                    _displaySerialNumberOnly = value;
                    RaisePropertyChanged("DisplaySerialNumberOnly");
                }
            }
        }

        /// <summary>
        /// True to display feature list always, when user has manually input titan serial number.
        /// </summary>
        public bool DisplayFeatureAndStatus
        {
            get { return _displayFeatureAndStatus; }
            set
            {
                if (value != _displayFeatureAndStatus)
                {
                    _displayFeatureAndStatus = value;
                    RaisePropertyChanged("DisplayFeatureAndStatus");
                }
            }
        }

        /// <summary>
        /// This view type is not used any more, but it is still there.
        /// </summary>
        public bool DisplayAllFields
        {
            get { return _displayAllFields; }
            set
            {
                if (value != _displayAllFields)
                {
                    _displayAllFields = value;
                    RaisePropertyChanged("DisplayAllFields");
                }
            }
        }
        
        //This is used for display the “Update License” button within 
        //“General Details / Feature Status” group box.
        public bool DisplayUpdateButton
        {
            get { return _displayUpdateButton; }
            set
            {
                if (value != _displayUpdateButton)
                {
                    _displayUpdateButton = value;
                    RaisePropertyChanged("DisplayUpdateButton");
                }
            }
        }


        #endregion Public Properties
        public void StatusViewSerialNumbers()
        {
            DisplaySerialNumberOnly = true;
            DisplayFeatureAndStatus = false;
            DisplayAllFields = false;
        }

        public void StatusViewFeatureStatus()
        {
            DisplaySerialNumberOnly = false;
            DisplayFeatureAndStatus = true;
            DisplayAllFields = false;
        }

        public void StatusViewAllFields()
        {
            DisplaySerialNumberOnly = false;
            DisplayFeatureAndStatus = false;
            DisplayAllFields = true;
        }
    }
}
