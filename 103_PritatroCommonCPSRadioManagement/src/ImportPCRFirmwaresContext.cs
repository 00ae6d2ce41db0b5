/*
 * Holds the state for importing firmware: the list of Firmware items, the ones chosen from it, two
 * flags about overriding during import, and an untyped RawData value passed through for the
 * caller. The two collection setters store only a different reference and call
 * RaisePropertyChanged only while IsLoading is false. The two flag setters notify on every real
 * change, even during loading.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// ImportPCRFirmwaresContext
    /// </summary>
    public class ImportPCRFirmwaresContext : ContextBase
    {
        /// <summary>
        /// Null until assigned, unlike SelectedFirmwarePacks.
        /// </summary>
        private ObservableCollection<Firmware> firmwares;
        /// <summary>
        /// Starts as an empty collection, so code reading SelectedFirmwarePacks can add to it or
        /// count it without a null check, unless null is later assigned.
        /// </summary>
        private ObservableCollection<Firmware> selectedFirmwarePacks = new ObservableCollection<Firmware>();
        /// <summary>
        /// Both flags start false: no override, and the override control not editable.
        /// </summary>
        private bool importOverride = false;
        private bool isOverrideEditable = false;

        /// <summary>
        /// All the default Firmware
        /// </summary>
        public ObservableCollection<Firmware> Firmwares
        {
            get
            {
                return firmwares;
            }

            set
            {
                if (firmwares != value)
                {
                    firmwares = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"Firmwares");
                    }
                }
            }
        }

        /// <summary>
        /// The selected default Firmware
        /// </summary>
        public ObservableCollection<Firmware> SelectedFirmwarePacks
        {
            get
            {
                return selectedFirmwarePacks;
            }

            set
            {
                if (value != selectedFirmwarePacks)
                {
                    selectedFirmwarePacks = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"SelectedFirmwarePacks");
                    }
                }
            }
        }

        /// <summary>
        /// If Override the firmware during its import
        /// </summary>
        public bool Override
        {
            get => importOverride;
            set
            {
                if (value != importOverride)
                {
                    importOverride = value;
                    this.RaisePropertyChanged(@"Override");
                }
            }
        }

        /// <summary>
        /// If the Override button is editable after changes
        /// </summary>
        public bool IsOverrideEditable
        {
            // A change here raises its own notification and leaves Override as it is.
            get => isOverrideEditable;
            set
            {
                if (value != isOverrideEditable)
                {
                    isOverrideEditable = value;
                    this.RaisePropertyChanged(@"IsOverrideEditable");
                }
            }
        }

        /// <summary>
        /// Metadata or other information provided to the caller
        /// </summary>
        public object RawData { get; set; }
    }
}
