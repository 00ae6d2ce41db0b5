/*
 * Holds the selection state for choosing a product family, version, product identifier, model
 * number, region, flash code and options, together with the radios involved in applying the
 * result. The collections behind AvailableProductFamily, AvailableVersions,
 * AvailableProductIdentifiers, AvailableModelNumbers and AvailableOptions start empty, and each
 * setter replaces the whole collection, raising PropertyChanged only when a different instance is
 * assigned. The SelectedProductFamily, SelectedVersion, SelectedProductIdentifier and
 * SelectedModelNumber setters, and the FlashCode setter, raise both the shared PropertyChanged and
 * a dedicated event, so a listener can react to a single field. Region changes are also written to
 * the user settings, and CurrentMode holds one of the two mode constants.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectMVOContext : ContextBase
    {
        #region Constructors
        public SelectMVOContext()
        {
            // AppOption starts empty and is kept apart from AvailableOptions, whose collection
            // comes from its field initializer.
            AppOption = new ObservableCollection<Option>();
        }
        #endregion constructors

        #region Event

        /// <summary>
        /// Each of these per-property events fires after RaisePropertyChanged, only when the stored
        /// value actually changes, and carries the property name in its arguments.
        /// </summary>
        public event PropertyChangedEventHandler SelectedProductFamilyPropertyChanged;

        public event PropertyChangedEventHandler SelectedVersionPropertyChanged;

        public event PropertyChangedEventHandler SelectedProductIdentifierPropertyChanged;

        public event PropertyChangedEventHandler SelectedModelNumberPropertyChanged;

        public event PropertyChangedEventHandler FlashCodePropertyChanged;
        #endregion
        #region odata properties

        public int CurrentMode
        {
            get
            {
                return currentMode;
            }
            set
            {
                if (value != currentMode)
                {
                    currentMode = value;
                    // While IsLoading is true the new mode is stored without raising
                    // PropertyChanged.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("CurrentMode");
                    }
                }
            }
        }

        public ObservableCollection<ProductFamily> AvailableProductFamily
        {
            get
            {
                return productFamilyList;
            }
            set
            {
                // Comparison is by reference: assigning the same collection instance again raises
                // nothing, while edits made through the collection raise its own CollectionChanged
                // instead.
                if (value != productFamilyList)
                {
                    productFamilyList = value;
                    RaisePropertyChanged("AvailableProductFamily");
                }
            }
        }

        public ObservableCollection<string> AvailableVersions
        {
            get
            {
                return versionList;
            }
            set
            {
                if (value != versionList)
                {
                    versionList = value;
                    RaisePropertyChanged("AvailableVersions");
                }
            }
        }

        public ObservableCollection<string> AvailableProductIdentifiers
        {
            get
            {
                return productIdentifierList;
            }
            set
            {
                if (value != productIdentifierList)
                {
                    productIdentifierList = value;
                    RaisePropertyChanged("AvailableProductIdentifiers");
                }
            }
        }

        public ObservableCollection<string> AvailableModelNumbers
        {
            get
            {
                return modelNumberList;
            }
            set
            {
                if (value != modelNumberList)
                {
                    modelNumberList = value;
                    RaisePropertyChanged("AvailableModelNumbers");
                }
            }
        }

        public ObservableCollection<Option> AvailableOptions
        {
            get
            {
                return availableOptions;
            }
            set
            {
                if (value != availableOptions)
                {
                    availableOptions = value;
                    RaisePropertyChanged("AvailableOptions");
                }
            }
        }

        /// <summary>
        /// Get or set the selected product family
        /// </summary>
        public ProductFamily SelectedProductFamily
        {
            get
            {
                return productFamily;
            }
            set
            {
                if (value != productFamily)
                {
                    productFamily = value;
                    RaisePropertyChanged("SelectedProductFamily");

                    // Raised after the general notification; a subscriber that depends only on the
                    // product family can listen here instead of filtering PropertyChanged by name.
                    if (SelectedProductFamilyPropertyChanged != null)
                    {
                        SelectedProductFamilyPropertyChanged(this, new PropertyChangedEventArgs("SelectedProductFamily"));
                    }
                }
            }
        }

        /// <summary>
        /// Get or set the selected version
        /// </summary>
        public string SelectedVersion
        {
            get
            {
                // The getter does not read the stored version; it reports the last entry of
                // AvailableVersions, or an empty string when the list is empty. Example: with
                // versions "A", "B", "C" it returns "C" whatever was assigned.
                if (!AvailableVersions.Any())
                {
                    return string.Empty;
                }

                return AvailableVersions[AvailableVersions.Count - 1];
            }
            set
            {
                // The setter compares against the stored field, so assigning the value the getter
                // already shows still counts as a change when the field holds something else.
                if (value != version)
                {
                    version = value;
                    RaisePropertyChanged("SelectedVersion");

                    if (SelectedVersionPropertyChanged != null)
                    {
                        SelectedVersionPropertyChanged(this, new PropertyChangedEventArgs("SelectedVersion"));
                    }
                }
            }
        }

        /// <summary>
        /// Get or set the selected product identifier
        /// </summary>
        public string SelectedProductIdentifier
        {
            get
            {
                return productIdentifier;
            }
            set
            {
                if (value != productIdentifier)
                {
                    productIdentifier = value;
                    RaisePropertyChanged("SelectedProductIdentifier");

                    if (SelectedProductIdentifierPropertyChanged != null)
                    {
                        SelectedProductIdentifierPropertyChanged(this, new PropertyChangedEventArgs("SelectedProductIdentifier"));
                    }
                }
            }
        }

        /// <summary>
        /// Get or set the selected model number
        /// </summary>
        public string SelectedModelNumber
        {
            get
            {
                return modelNumber;
            }
            set
            {
                if (value != modelNumber)
                {
                    modelNumber = value;
                    RaisePropertyChanged("SelectedModelNumber");

                    if (SelectedModelNumberPropertyChanged != null)
                    {
                        SelectedModelNumberPropertyChanged(this, new PropertyChangedEventArgs("SelectedModelNumber"));
                    }
                }
            }
        }

        /// <summary>
        /// Get the selected options
        /// </summary>
        public List<Option> SelectedOptions
        {
            get
            {
                List<Option> retLst = new List<Option>();
                // Flattens the options one level deep: each top-level option is followed by its
                // direct children, and grandchildren are left out. Example: A with children A1 and
                // A2, then B with none, gives A, A1, A2, B. A new list is built on every read.
                foreach (Option option in availableOptions)
                {
                    retLst.Add(option);
                    foreach (Option child in option.ChildrenOptions)
                    {
                        retLst.Add(child);
                    }
                }

                return retLst;
            }
        }

        public ObservableCollection<RegionName> RegionList
        {
            // Unlike the other lists, RegionList has no initializer and stays null until assigned.
            get { return regionItems; }
            set
            {
                if (value != regionItems)
                {
                    regionItems = value;
                    RaisePropertyChanged("RegionList");
                }
            }
        }

        public RegionName SelectedRegion
        {
            get { return selectedRegion; }
            set
            {
                if (value != selectedRegion)
                {
                    selectedRegion = value;
                    RaisePropertyChanged("SelectedRegion");

                    // The chosen region is saved to UserConfig.Settings as its string form, and
                    // Save runs only when that text differs from the stored one, so reselecting
                    // the saved region writes nothing.
                    if (UserConfig.Settings.LastRegionForNewRadio != selectedRegion.ToString())
                    {
                        UserConfig.Settings.LastRegionForNewRadio = selectedRegion.ToString();
                        UserConfig.Settings.Save();
                    }
                }
            }
        }

        public string FlashCode
        {
            get
            {
                return flashCode;
            }
            set
            {
                if (value != flashCode)
                {
                    flashCode = value;
                    RaisePropertyChanged("FlashCode");

                    if (FlashCodePropertyChanged != null)
                    {
                        FlashCodePropertyChanged(this, new PropertyChangedEventArgs("FlashCode"));
                    }
                }
            }
        }
        #endregion

        #region radio properties
        /// <summary>
        /// currentMode starts at 0, which equals RADIOMODE.
        /// </summary>
        public const int RADIOMODE = 0;
        public const int MVOMODE = 1;
        private int currentMode;

        private ProductFamily productFamily;
        private string version;
        private string productIdentifier;
        private string modelNumber;
        private ObservableCollection<RegionName> regionItems;
        private RegionName selectedRegion;
        private string flashCode;
       #endregion
        #region self properties

        public ObservableCollection<RadioBase> RadiosToApplyMVO
        {
            get
            {
                return radiosToApplyMVO;
            }
            set
            {
                if (value != radiosToApplyMVO)
                {
                    radiosToApplyMVO = value;
                    RaisePropertyChanged("RadiosToApplyMVO");
                }
            }
        }

        public ObservableCollection<RadioBase> RadiosHaveMVO
        {
            get
            {
                return radiosHaveMVO;
            }
            set
            {
                if (value != radiosHaveMVO)
                {
                    radiosHaveMVO = value;
                    RaisePropertyChanged("RadiosHaveMVO");
                }
            }
        }

        public RadioBase SelectedMVORadio
        {
            get
            {
                return selectedMVORadio;
            }
            set
            {
                if (value != selectedMVORadio)
                {
                    selectedMVORadio = value;
                    RaisePropertyChanged("SelectedMVORadio");
                }
            }
        }

        /// <summary>
        /// These collections are created empty, so their getters return non-null values unless a
        /// caller assigns null.
        /// </summary>
        private ObservableCollection<RadioBase> radiosToApplyMVO = new ObservableCollection<RadioBase>();
        private ObservableCollection<RadioBase> radiosHaveMVO = new ObservableCollection<RadioBase>();
        private RadioBase selectedMVORadio;

        private ObservableCollection<ProductFamily> productFamilyList = new ObservableCollection<ProductFamily>();
        private ObservableCollection<string> versionList = new ObservableCollection<string>();
        private ObservableCollection<string> productIdentifierList = new ObservableCollection<string>();
        private ObservableCollection<string> modelNumberList = new ObservableCollection<string>();
        private ObservableCollection<Option> availableOptions = new ObservableCollection<Option>();
        #endregion

        #region App Option Properties to be used during apply MVO

        /// <summary>
        /// Get or set the list of all App options
        /// as availableoptions is deprecated as it applies to CPIO Options
        /// </summary>
        public ObservableCollection<Option> AppOption
        {
            get;
            set;
        }

        #endregion
    }
}
