/*
 * Holds bindable dialog state: a group choice, EID text and history, a list of EID details,
 * available and selected device lists, and three visibility switches. The constructor subscribes
 * to the EID detail collection so each added detail is watched, and a change to any detail's
 * RegistrationQuantity is reported as a change of EIDDetails. Most setters notify only when the
 * value differs and IsLoading is false. SelectedGroup, Groups and the three visibility setters
 * notify whenever the value differs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RegisterCapacityMaxLicenseContext : ContextBase
    {
        #region Private  Fields
        private Group _selectedGroup;
        private ObservableCollection<Group> groups;
        private string _eIDString;
        private string noDeviceWarning;
        private List<string> _eIDHistory;
        private ObservableCollection<EIDDetail> _eIDDetails;
        private ObservableCollection<RadioBase> _availableDevices;
        private ObservableCollection<RadioBase> _selectedDevices;
        /// <summary>
        /// The two list-box selection lists start empty. Groups, both device lists and the selected
        /// group start null until assigned.
        /// </summary>
        private List<RadioBase> _availableListBoxSelectedItems = new List<RadioBase>();
        private List<RadioBase> _selectedListBoxSelctedItems = new List<RadioBase>();
        private bool _isQuantityHintVisible;
        private Visibility astroVisibility = Visibility.Collapsed;
        private Visibility astropcrVisibility = Visibility.Collapsed;
        /// <summary>
        /// Left at the enum default, Visibility.Visible, whereas the other two visibility fields
        /// start Collapsed.
        /// </summary>
        private Visibility telteraVisibility;
        #endregion Private Fields
        public List<RadioBase> AvailableListBoxSelectedItems
        {
            // Plain pass-through with no change notification, as is SelectedListBoxSelctedItems
            // below.
            get { return this._availableListBoxSelectedItems; }
            set { this._availableListBoxSelectedItems = value; }
        }

        public List<RadioBase> SelectedListBoxSelctedItems
        {
            get { return this._selectedListBoxSelctedItems; }
            set { this._selectedListBoxSelctedItems = value; }
        }

        public RegisterCapacityMaxLicenseContext()
        {
           
            _eIDHistory = new List<string>();
            _eIDDetails = new ObservableCollection<EIDDetail>();        
            
            // Only the collection created here is subscribed; a collection assigned later through
            // EIDDetails is not watched for new details.
            _eIDDetails.CollectionChanged += _eIDDetails_CollectionChanged;
        }
        #region Properties
        public Group SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                if (value != _selectedGroup)
                {
                    _selectedGroup = value;       
                    // Notifies even while IsLoading is true, unlike the EID and device properties.
                    this.RaisePropertyChanged("SelectedGroup");
                    
                }
            }
        }

        public ObservableCollection<Group> Groups
        {
            get { return groups; }
            set
            {
                if (value != groups)
                {
                    groups = value;
                    RaisePropertyChanged("Groups");
                }
            }
        }
       
        public EIDDetail SelectChangeSource { get; set; }
        /// <summary>
        /// implement EIDString property provide to dialog's textbox
        /// </summary>
        public string EIDString
        {
            get { return _eIDString; }
            set
            {
                if (value != _eIDString)
                {
                    _eIDString = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("EIDString");
                    }
                }
            }
        }

        public string NoDeviceWarning
        {
            get { return noDeviceWarning; }
            set
            {
                if (value != noDeviceWarning)
                {
                    noDeviceWarning = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("NoDeviceWarning");
                    }
                }
            }
        }
        /// <summary>
        /// implement EIDHistory property provide to dialog's textbox
        /// </summary>
        public List<string> EIDHistory
        {
            get { return _eIDHistory; }
            set
            {
                if (value != _eIDHistory)
                {
                    _eIDHistory = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("EIDHistory");
                    }
                }
            }
        }
        /// <summary>
        /// hint attribute visibility
        /// </summary>
        public bool IsQuantityHintVisible
        {
            get { return _isQuantityHintVisible; }
            set
            {
                if (value != _isQuantityHintVisible)
                {
                    _isQuantityHintVisible = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("IsQuantityHintVisible");
                    }
                }
            }
        }

        public ICollectionView UIEIDDetails
        {
            // CollectionViewSource.GetDefaultView returns the same default view for the same
            // collection, so sorting or filtering applied to it persists. After EIDDetails is
            // replaced, the next read yields the new collection's view, but no change is raised
            // for UIEIDDetails itself.
            get { return System.Windows.Data.CollectionViewSource.GetDefaultView(EIDDetails); }
        }
        /// <summary>
        /// EID detail list
        /// </summary>
        public ObservableCollection<EIDDetail> EIDDetails
        {
            get { return _eIDDetails; }
            set
            {
                if (value != _eIDDetails)
                {
                    _eIDDetails = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("EIDDetails");
                    }
                }
            }
        }
        /// <summary>
        /// provide avaliable device list change event support.
        /// </summary>
        public ObservableCollection<RadioBase> AvailableDevices
        {
            get { return _availableDevices; }
            set
            {
                if (value != _availableDevices)
                {
                    _availableDevices = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("AvailableDevices");
                    }
                }
            }
        }
        /// <summary>
        /// provide selected device list change event support.
        /// </summary>
        public ObservableCollection<RadioBase> SelectedDevices
        {
            get { return _selectedDevices; }
            set
            {
                if (value != _selectedDevices)
                {
                    _selectedDevices = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SelectedDevices");
                    }
                }
            }
        }

        public Visibility AstroVisibility
        {
            get { return this.astroVisibility; }
            set
            {
                if (value != this.astroVisibility)
                {
                    this.astroVisibility = value;
                    this.RaisePropertyChanged("AstroVisibility");
                }
            }
        }

        public Visibility AstroPCRVisibility
        {
            get { return this.astropcrVisibility; }
            set
            {
                if (value != this.astropcrVisibility)
                {
                    this.astropcrVisibility = value;
                    this.RaisePropertyChanged("AstroPCRVisibility");
                }
            }
        }

        //To display the TELTERA specific terminology for windows and buttons when the device is TELTERA RF or VHD Pager
        public Visibility TELTERAVisibility
        {
            get { return this.telteraVisibility; }
            set
            {
                if (value != this.telteraVisibility)
                {
                    this.telteraVisibility = value;
                    this.RaisePropertyChanged("TELTERAVisibility");
                }
            }
        }
        #endregion

        #region event handle
       
       

       

        private void _eIDDetails_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removal and reset events carry no new items and stop here. Removed details keep
            // their subscription.
            if (e.NewItems == null)
            {
                return;
            }
           
            foreach (object item in e.NewItems)
            {
                EIDDetail detail = item as EIDDetail;
                // Every added item must be an EIDDetail; any other item becomes null through the
                // as cast, and the subscription then throws.
                detail.PropertyChanged += eIDDetail_PropertyChanged;
            }
        }

        private void eIDDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only RegistrationQuantity changes are forwarded. They are raised as a change of the
            // whole EIDDetails property regardless of IsLoading, so bindings that depend on the
            // quantities recompute.
            if (e.PropertyName == "RegistrationQuantity")
            {
                RaisePropertyChanged("EIDDetails");
            }
        }
        #endregion


       
    }
}
