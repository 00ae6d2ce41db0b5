/*
 * Holds the device list of a selection dialog together with its title, caption, cancel flag and
 * operation. The selected subset is never stored: every read of SelectedDevices filters the
 * current list by each item's IsSelected flag and returns a new collection.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Select Device context.
    /// </summary>
    public class SelectDeviceContext : ContextBase
    {
        /// <summary>
        /// Starts as an empty collection, so the list is null only if a caller assigns null.
        /// </summary>
        private ObservableCollectionFast<DeviceUiModel> _devices = new ObservableCollectionFast<DeviceUiModel>();

        private string _title;
        private string _selectedCaption;

        /// <summary>
        /// Gets or sets all devices.
        /// </summary>
        public ObservableCollectionFast<DeviceUiModel> Devices
        {
            get
            {
                return _devices;
            }

            set
            {
                if (!ReferenceEquals(_devices, value))
                {
                    _devices = value;
                    RaisePropertyChanged("Devices");
                }
            }
        }

        /// <summary>
        /// Gets selected devices.
        /// </summary>
        public ObservableCollectionFast<DeviceUiModel> SelectedDevices
        {
            get
            {
                // Built fresh on each read, so changing the returned collection leaves Devices
                // untouched. Selection changes raise no SelectedDevices notification from this
                // class.
                var data = from d in _devices where d.IsSelected select d;
                return new ObservableCollectionFast<DeviceUiModel>(data);
            }
        }

        /// <summary>
        /// Gets or sets the caption for selected.
        /// </summary>
        public string SelectedCaption
        {
            get
            {
                return _selectedCaption;
            }

            set
            {
                if (this._selectedCaption != value)
                {
                    this._selectedCaption = value;
                    this.RaisePropertyChanged("SelectedCaption");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }
        
        /// <summary>
        /// Plain properties with no change notification, unlike Title and SelectedCaption.
        /// </summary>
        public bool IsCancelled { get; set; }

        public UserOperationType Operation { get; set; }
    }
}
