using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The register radio licence dialog's state (ShowRegisterRadioLicenseDialogRequestedEvent): the
    /// entitlement ID input and its history, the licences found, the group, the available and
    /// selected radios, and, for a single radio operation, the two SRO radio lists.
    /// </summary>
    public class RegisterRadioLicenseContext : ContextBase
    {
        private string _eIDString;
        private List<string> _eIDHistory;
        private ObservableCollection<EIDDetail> _eIDDetails;
        private List<string> _eidList;
        private string _selectedItem;
        private EIDDetail _selectChangeSource;
        private ObservableCollection<Group> _groups;
        private Group _selectedGroup;
        private ObservableCollection<RadioBase> _availableDevices;
        private ObservableCollection<RadioBase> _selectedDevices;
        private string _noDeviceWarning;
        private bool _mainViewEnable = true;
        private Visibility _waitingIndicatorVisibility = Visibility.Hidden;
        private Visibility _astroVisibility = Visibility.Collapsed;
        private Visibility _astroPCRVisibility = Visibility.Collapsed;
        private Visibility _telteraVisibility;
        private bool _isExecuted;

        public delegate void BoolValueEventHandler(bool value);
        public delegate void EidSelectEventHandler(EIDDetail value);

        /// <summary>
        /// Fired by every assignment of IsExecuted, with the value assigned.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event BoolValueEventHandler boolValueChanaged;

        /// <summary>
        /// Fired when SelectChangeSource changes, before the property change is raised.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event EidSelectEventHandler EidSelectChanaged;

        /// <summary>
        /// The radios offered for a single radio operation, and the one radio chosen from them.
        /// </summary>
        public SROSelectRadioContext SROAvailableRadioContext { get; set; }

        public SROSelectRadioContext SROSeletedRadioContext { get; set; }

        public bool IsSingleRadioOperation { get; set; }

        public bool OKCommandExecuted { get; set; }

        /// <summary>
        /// Set once the entitlement query has finished.
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// The single radio job container that the licence assignment ran in.
        /// </summary>
        public BatchOperationJobContainer JobContainer { get; set; }

        /// <summary>
        /// The highlighted radios of the available and the selected list.
        /// </summary>
        public List<RadioBase> AvailableListBoxSelectedItems { get; set; } = new List<RadioBase>();

        public List<RadioBase> SelectedListBoxSelctedItems { get; set; } = new List<RadioBase>();

        public string EIDString
        {
            get { return _eIDString; }
            set { if (value != _eIDString) { _eIDString = value; NotifyIfLoaded("EIDString"); } }
        }

        /// <summary>
        /// The entitlement IDs already queried.
        /// </summary>
        public List<string> EIDHistory
        {
            get { return _eIDHistory; }
            set { if (value != _eIDHistory) { _eIDHistory = value; NotifyIfLoaded("EIDHistory"); } }
        }

        public ObservableCollection<EIDDetail> EIDDetails
        {
            get { return _eIDDetails; }
            set { if (value != _eIDDetails) { _eIDDetails = value; NotifyIfLoaded("EIDDetails"); } }
        }

        /// <summary>
        /// The agency's entitlement IDs to choose from, and the one chosen.
        /// </summary>
        public List<string> EidList
        {
            get { return _eidList; }
            set { if (value != _eidList) { _eidList = value; NotifyIfLoaded("EidList"); } }
        }

        public string SelectedItem
        {
            get { return _selectedItem; }
            set { if (value != _selectedItem) { _selectedItem = value; NotifyIfLoaded("SelectedItem"); } }
        }

        /// <summary>
        /// The licence whose selection changed last.
        /// </summary>
        public EIDDetail SelectChangeSource
        {
            get { return _selectChangeSource; }
            set
            {
                if (value != _selectChangeSource)
                {
                    _selectChangeSource = value;
                    EidSelectChanaged?.Invoke(value);
                    NotifyIfLoaded("SelectChangeSource");
                }
            }
        }

        public ObservableCollection<Group> Groups
        {
            get { return _groups; }
            set { if (value != _groups) { _groups = value; RaisePropertyChanged("Groups"); } }
        }

        public Group SelectedGroup
        {
            get { return _selectedGroup; }
            set { if (value != _selectedGroup) { _selectedGroup = value; RaisePropertyChanged("SelectedGroup"); } }
        }

        public ObservableCollection<RadioBase> AvailableDevices
        {
            get { return _availableDevices; }
            set { if (value != _availableDevices) { _availableDevices = value; NotifyIfLoaded("AvailableDevices"); } }
        }

        public ObservableCollection<RadioBase> SelectedDevices
        {
            get { return _selectedDevices; }
            set { if (value != _selectedDevices) { _selectedDevices = value; NotifyIfLoaded("SelectedDevices"); } }
        }

        /// <summary>
        /// Shown when licences are selected but no radio can take them.
        /// </summary>
        public string NoDeviceWarning
        {
            get { return _noDeviceWarning; }
            set { if (value != _noDeviceWarning) { _noDeviceWarning = value; NotifyIfLoaded("NoDeviceWarning"); } }
        }

        /// <summary>
        /// False, with the waiting indicator visible, while an entitlement query runs.
        /// </summary>
        public bool MainViewEnable
        {
            get { return _mainViewEnable; }
            set { if (value != _mainViewEnable) { _mainViewEnable = value; RaisePropertyChanged("MainViewEnable"); } }
        }

        public Visibility WaitingIndicatorVisibility
        {
            get { return _waitingIndicatorVisibility; }
            set { if (value != _waitingIndicatorVisibility) { _waitingIndicatorVisibility = value; RaisePropertyChanged("WaitingIndicatorVisibility"); } }
        }

        public Visibility AstroVisibility
        {
            get { return _astroVisibility; }
            set { if (value != _astroVisibility) { _astroVisibility = value; RaisePropertyChanged("AstroVisibility"); } }
        }

        public Visibility AstroPCRVisibility
        {
            get { return _astroPCRVisibility; }
            set { if (value != _astroPCRVisibility) { _astroPCRVisibility = value; RaisePropertyChanged("AstroPCRVisibility"); } }
        }

        public Visibility TELTERAVisibility
        {
            get { return _telteraVisibility; }
            set { if (value != _telteraVisibility) { _telteraVisibility = value; RaisePropertyChanged("TELTERAVisibility"); } }
        }

        /// <summary>
        /// Whether the user went on with the assignment; every assignment fires boolValueChanaged.
        /// </summary>
        public bool IsExecuted
        {
            get { return _isExecuted; }
            set
            {
                _isExecuted = value;
                boolValueChanaged?.Invoke(value);
            }
        }

        private void NotifyIfLoaded(string propertyName)
        {
            if (!IsLoading)
            {
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
