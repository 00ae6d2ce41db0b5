using System.Windows;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// State for registering radio licenses by EID: query text, history, results, and visibility of
    /// product-specific controls.
    /// </summary>
    public class CpsRegisterRadioLicenseContext : CpsDeviceLicenseContextBase
    {
        private string _eIdString;
        private List<string> _eIdHistory;

        private ObservableCollection<EIDDetail> _selectedEidDetails;

        private ObservableCollectionFast<DeviceUiModel> _devicesForRegister = new ObservableCollectionFast<DeviceUiModel>();
        private Visibility _astroVisibility = Visibility.Collapsed;
        private Visibility _astroPcrVisibility = Visibility.Collapsed;
        private Visibility _telteraVisibility;
        private bool _isExecuted;
        private EIDDetail _selectChangeSource;
        protected ObservableCollection<EIDDetail> EidDetails;

        /// <summary>
        /// The events are plain delegates with a single argument rather than sender/EventArgs,
        /// which is why this analyzer warning is suppressed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event BoolValueEventHandler BoolValueChanaged;

        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event EidSelectEventHandler EidSelectChanaged;
        /// <summary>
        /// This records the EIDDetail changed. Since when selected value in eid grid
        /// is changed, this pararmeter is used to determine whether to visible or collapse two
        /// accepted eid date time control.
        /// This is just used for UI control sake, and the actual EIDDetail is inside DataSourceContext.
        /// </summary>
        public EIDDetail SelectChangeSource
        {
            get
            {
                return _selectChangeSource;
            }
            set
            {
                // The event fires before the binding notification and is not suppressed during
                // loading. Only the property notification waits for loading to end.
                if (_selectChangeSource != value)
                {
                    _selectChangeSource = value;

                    if (EidSelectChanaged != null)
                    {
                        EidSelectChanaged(_selectChangeSource);
                    }

                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectChangeSource");
                    }
                }
            }
        }

        public string EidString
        {
            get { return _eIdString; }
            set
            {
                if (value != _eIdString)
                {
                    _eIdString = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("EidString");
                    }
                }
            }
        }

        public List<string> EidHistory
        {
            get { return _eIdHistory; }
            set
            {
                if (value != _eIdHistory)
                {
                    _eIdHistory = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("EidHistory");
                    }
                }
            }
        }

        public ObservableCollection<EIDDetail> EIDDetails
        {
            get { return EidDetails; }
            set
            {
                if (value != EidDetails)
                {
                    EidDetails = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("EIDDetails");
                    }
                }
            }
        }

        /// <summary>
        /// Used by the grid with checkbox enable for selecting multiple eids.
        /// </summary>
        public ObservableCollection<EIDDetail> SelectedEidDetails
        {
            get
            {
                return _selectedEidDetails;
            }
            set
            {
                if (value != _selectedEidDetails)
                {
                    _selectedEidDetails = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectedEidDetails");
                    }
                }
            }
        }

        public ObservableCollectionFast<DeviceUiModel> DevicesForRegister
        {
            get { return _devicesForRegister; }
            set
            {
                if (value != _devicesForRegister)
                {
                    _devicesForRegister = value;
                    RaisePropertyChanged("DevicesForRegister");
                }
            }
        }

        /// <summary>
        /// Shares its backing field with LicenseStatusList. Assigning either one replaces both, but
        /// each raises only its own property name.
        /// </summary>
        public ObservableCollectionFast<CpsDeviceLicenseStatus> RegDeviceStatus
        {
            get { return _licenseStatusList; }
            set
            {
                if (value != _licenseStatusList)
                {
                    _licenseStatusList = value;
                    RaisePropertyChanged("RegDeviceStatus");
                }
            }
        }

        /// <summary>
        /// Used to determine whether to visible or collapse ASTRO2.5 date time control.
        /// </summary>
        public Visibility AstroVisibility
        {
            get
            {
                return _astroVisibility;
            }
            set
            {
                if (value != _astroVisibility)
                {
                    _astroVisibility = value;
                    RaisePropertyChanged("AstroVisibility");
                }
            }
        }
        /// <summary>
        /// //Hide astroPcrVisibility control Open ACCH retry, since for 2.5, master and BTS 
        /// series can only open prior to ACCH tunnel. 
        /// Although this control is kept here, driver explicitly indicates that non-zero value 
        /// is prohibited for ASTRO25 master and BTS, so it is hidden.
        /// </summary>
        public Visibility AstroPcrVisibility
        {
            get
            {
                return _astroPcrVisibility;
            }
            set
            {
                if (value != _astroPcrVisibility)
                {
                    _astroPcrVisibility = value;
                    RaisePropertyChanged("AstroPcrVisibility");
                }
            }
        }

        public Visibility TelteraVisibility
        {
            get { return _telteraVisibility; }
            set
            {
                if (value != _telteraVisibility)
                {
                    _telteraVisibility = value;
                    RaisePropertyChanged("TelteraVisibility");
                }
            }
        }

        /// <summary>
        /// Indicates whether the requests are finished.
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Indicates whether the command has been executed. The value is false by default, and will set to 
        /// true when BoolValueChanged is fired.
        /// </summary>
        public bool IsExecuted
        {
            get
            {
                return _isExecuted;
            }
            // This has no equality check. Every assignment, including the same value, fires
            // BoolValueChanaged synchronously.
            set
            {
                _isExecuted = value;

                if (BoolValueChanaged != null)
                {
                    BoolValueChanaged(value);
                }
            }
        }

        public delegate void BoolValueEventHandler(bool value);
        public delegate void EidSelectEventHandler(EIDDetail value);

        /// <summary>
        /// EIDDetails and EidHistory must already be non-null whenever results are passed in,
        /// because items are added to them directly. A null list skips both, so only the error
        /// state is recorded.
        /// </summary>
        public virtual void UpdateContextAfterQueryEid(ObservableCollection<EIDDetail> eidDetailList, string errorMessage)
        {
            if (eidDetailList != null)
            {
                foreach (EIDDetail detail in eidDetailList)
                {
                    // Results are appended, not replaced, so a repeated query adds its rows after
                    // the earlier ones.
                    EIDDetails.Add(detail);
                }

                // The queried string is recorded only when a result list arrives. A failed query
                // with a null list leaves the history unchanged.
                EidHistory.Add(EidString);
            }

            // Completion and the error message are set in every case, and an error message may
            // come with results.
            IsCompleted = true;
            ExceptionMessage = errorMessage;
        }
    }
}
