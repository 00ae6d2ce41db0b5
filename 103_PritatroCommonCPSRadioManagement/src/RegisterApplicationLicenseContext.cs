using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The register application licence dialog's state (ShowRegisterApplicationLicenseDialogRequestedEvent):
    /// registration by entitlement ID (the ID input, its history and the licences found) or from a
    /// licence file, as CurrentMode says.
    /// </summary>
    public class RegisterApplicationLicenseContext : ContextBase
    {
        private RegisterMode _currentMode;
        private string _eIDString;
        private List<string> _eIDHistory = new List<string>();
        private ObservableCollection<EIDInfo> _eIDInfos = new ObservableCollection<EIDInfo>();
        private EIDInfo _eidInfoItem;
        private string _licenseFile;
        private bool _isQuantityHintVisible;

        public RegisterMode CurrentMode
        {
            get { return _currentMode; }
            set { if (value != _currentMode) { _currentMode = value; RaisePropertyChanged("CurrentMode"); } }
        }

        public string EIDString
        {
            get { return _eIDString; }
            set { if (value != _eIDString) { _eIDString = value; RaisePropertyChanged("EIDString"); } }
        }

        /// <summary>
        /// The entitlement IDs already queried.
        /// </summary>
        public List<string> EIDHistory
        {
            get { return _eIDHistory; }
            set { if (value != _eIDHistory) { _eIDHistory = value; RaisePropertyChanged("EIDHistory"); } }
        }

        /// <summary>
        /// The licences of the queried entitlement IDs.
        /// </summary>
        public ObservableCollection<EIDInfo> EIDInfos
        {
            get { return _eIDInfos; }
            set { if (value != _eIDInfos) { _eIDInfos = value; RaisePropertyChanged("EIDInfos"); } }
        }

        /// <summary>
        /// The licence chosen from EIDInfos.
        /// </summary>
        public EIDInfo EidInfoItem
        {
            get { return _eidInfoItem; }
            set { if (value != _eidInfoItem) { _eidInfoItem = value; RaisePropertyChanged("EidInfoItem"); } }
        }

        /// <summary>
        /// The path of the licence file to register.
        /// </summary>
        public string LicenseFile
        {
            get { return _licenseFile; }
            set { if (value != _licenseFile) { _licenseFile = value; RaisePropertyChanged("LicenseFile"); } }
        }

        public bool IsQuantityHintVisible
        {
            get { return _isQuantityHintVisible; }
            set { if (value != _isQuantityHintVisible) { _isQuantityHintVisible = value; RaisePropertyChanged("IsQuantityHintVisible"); } }
        }
    }
}
