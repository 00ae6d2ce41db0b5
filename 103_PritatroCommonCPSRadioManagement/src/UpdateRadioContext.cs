namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using ASK.Interface;
    using Pritatro.CommonCPS.ResourceRepository;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    /// <summary>
    /// Context to hold Common data for Update Radio
    /// </summary>
    public class UpdateRadioContext : ContextBase
    {
        /// <summary>
        /// All SystemKeys
        /// </summary>
        private ObservableCollection<ISystemKeyData> allSystemKeys;

        /// <summary>
        /// Attached Keys from selectRadio.
        /// </summary>
        private ObservableCollection<ISystemKeyData> attachedKeys;

        /// <summary>
        /// System keys by type.
        /// </summary>
        private ObservableCollection<ISystemKeyData> systemKeysByType;

        /// <summary>
        /// System Key From Radio.
        /// </summary>
        private ISystemKeyData systemKeyFormRadio;

        /// <summary>
        /// The selected system key.
        /// </summary>
        private ISystemKeyData selectSystemKeyData;

        /// <summary>
        /// To ProjectWriteProtect
        /// </summary>
        private bool writeProtect;

        /// <summary>
        /// All KeyTypes
        /// </summary>
        private ObservableCollection<KeyType> keyTypes;

        /// <summary>
        /// SelectedKey Type
        /// </summary>
        private KeyType selectedkeyType;

        /// <summary>
        /// Process Status
        /// </summary>
        private string strProcStatus;

        /// <summary>
        /// Flag for Enable Write Protect option.
        /// </summary>
        private bool writeProtectEnable;

        /// <summary>
        /// Flag for Enable Update Radio option.
        /// </summary>
        private bool updateRadioEnable;

        /// <summary>
        /// Gets or sets the update Radio List.
        /// </summary>
        /// <value>The update radios.</value>
        public List<RadioBase> ToUpdateRadioList { get; set; }

        /// <summary>
        /// Gets or sets different key types
        /// </summary>
        public ObservableCollection<KeyType> KeyTypes
        {
            get
            {
                return this.keyTypes;
            }

            set
            {
                if (value != this.keyTypes)
                {
                    this.keyTypes = value;
                    // Views bound to KeyTypes are notified only when a different collection
                    // instance is assigned; adding to or removing from the same collection relies
                    // on its own change events.
                    this.RaisePropertyChanged("KeyTypes");
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of all system keys
        /// </summary>
        public ObservableCollection<ISystemKeyData> AllSystemKeys
        {
            get
            {
                return this.allSystemKeys;
            }

            set
            {
                if (value != this.allSystemKeys)
                {
                    // No change notification is raised here, so a view bound to AllSystemKeys will
                    // not see a replaced collection; it is read when SelectedkeyType changes.
                    this.allSystemKeys = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the attached keys.
        /// </summary>
        public ObservableCollection<ISystemKeyData> AttachedKeys
        {
            get
            {
                return this.attachedKeys;
            }

            set
            {
                if (value != this.attachedKeys)
                {
                    // No change notification is raised, so bindings to AttachedKeys keep showing
                    // the previous collection after reassignment.
                    this.attachedKeys = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the system key from radio.
        /// </summary>
        public ISystemKeyData SystemKeyFormRadio
        {
            get
            {
                return this.systemKeyFormRadio;
            }

            set
            {
                if (value != this.systemKeyFormRadio)
                {
                    this.systemKeyFormRadio = value;
                    this.RaisePropertyChanged("SystemKeyFormRadio");
                }
            }
        }

        /// <summary>
        /// Gets or sets the system keys of the selected type.
        /// </summary>
        public ObservableCollection<ISystemKeyData> SystemKeysByType
        {
            get
            {
                return this.systemKeysByType;
            }

            set
            {
                if (value != this.systemKeysByType)
                {
                    this.systemKeysByType = value;
                    this.RaisePropertyChanged("SystemKeysByType");
                }
            }
        }

        /// <summary>
        /// Gets or sets SelectSystemKeyData
        /// </summary>
        public ISystemKeyData SelectSystemKeyData
        {
            get
            {
                return this.selectSystemKeyData;
            }

            set
            {
                if (value != this.selectSystemKeyData)
                {
                    // Any change of selected key clears the write-protect choice first, so a
                    // previous key's choice never carries over to the new key.
                    this.WriteProtect = false;
                    this.selectSystemKeyData = value;

                    if (this.selectSystemKeyData != null)
                    {
                        // SystemID drives the options: 0 disables both write protect and update, 1
                        // allows update only, and any other value allows both.
                        if (this.selectSystemKeyData.SystemID == 0)
                        {
                            this.WriteProtectEnable = false;
                            this.UpdateRadioEnable = false;
                        }
                        else if (this.selectSystemKeyData.SystemID == 1)
                        {
                            this.WriteProtectEnable = false;
                            this.UpdateRadioEnable = true;
                        }
                        else
                        {
                            this.WriteProtectEnable = true;
                            this.UpdateRadioEnable = true;
                        }
                    }
                    else
                    {
                        // With no key selected, neither write protect nor update can be chosen.
                        this.WriteProtectEnable = false;
                        this.UpdateRadioEnable = false;
                    }

                    this.RaisePropertyChanged("SelectSystemKeyData");
                }
            }
        }

        /// <summary>
        /// Gets or sets SelectedkeyType
        /// </summary>
        public KeyType SelectedkeyType
        {
            get
            {
                return this.selectedkeyType;
            }

            set
            {
                if (value != this.selectedkeyType)
                {
                    this.selectedkeyType = value;
                    this.WriteProtect = false;
                    // Reads the backing field, so AllSystemKeys must be set before a key type is
                    // chosen or the filter throws on a null source.
                    this.SystemKeysByType = this.GetKeysbyTpye(this.allSystemKeys, this.selectedkeyType);
                    // The selection is null when no key of this type exists; for NoneKeyType the
                    // single element may itself be null when no matching key is found, which the
                    // SelectSystemKeyData setter treats as no selection.
                    this.SelectSystemKeyData = this.SystemKeysByType.FirstOrDefault();
                    // These assignments run after SelectSystemKeyData and override the options it
                    // set, so for a type change the key type alone decides: ASK allows update,
                    // every other type disables it, and write protect stays disabled.
                    this.WriteProtectEnable = false;
                    if (this.selectedkeyType == KeyType.ASKKeyType)
                    {
                        this.UpdateRadioEnable = true;
                    }
                    else
                    {
                        this.UpdateRadioEnable = false;
                    }

                    this.RaisePropertyChanged("SelectedkeyType");
                }
            }
        }

        /// <summary>
        /// Gets or sets Write Protect flag
        /// </summary>
        public bool WriteProtect
        {
            get
            {
                return this.writeProtect;
            }

            set
            {
                if (value != this.writeProtect)
                {
                    this.writeProtect = value;
                    this.RaisePropertyChanged("WriteProtect");
                }
            }
        }

        /// <summary>
        /// Gets or sets Strings of Process Status
        /// </summary>
        public string StrProcStatus
        {
            get
            {
                return this.strProcStatus;
            }

            set
            {
                if (value != this.strProcStatus)
                {
                    this.strProcStatus = value;
                    this.RaisePropertyChanged("StrProcStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [write protect enable].
        /// </summary>
        public bool WriteProtectEnable
        {
            get
            {
                return this.writeProtectEnable;
            }

            set
            {
                if (value != this.writeProtectEnable)
                {
                    this.writeProtectEnable = value;
                    this.RaisePropertyChanged("WriteProtectEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Update Radio enable].
        /// </summary>
        public bool UpdateRadioEnable
        {
            get
            {
                return this.updateRadioEnable;
            }

            set
            {
                if (value != this.updateRadioEnable)
                {
                    this.updateRadioEnable = value;
                    this.RaisePropertyChanged("UpdateRadioEnable");
                }
            }
        }

        /// <summary>
        /// Gets the keys by type.
        /// </summary>
        /// <param name="allSystemKeys">All system keys.</param>
        /// <param name="type">The type.</param>
        /// <returns>The Filtered list of all systemkeys</returns>
        private ObservableCollection<ISystemKeyData> GetKeysbyTpye(
            ObservableCollection<ISystemKeyData> allSystemKeys,
            KeyType type)
        {
            ObservableCollection<ISystemKeyData> keys = new ObservableCollection<ISystemKeyData>();
            if (type == KeyType.NoneKeyType)
            {
                // Only the first NoneKeyType key is taken; if there is none, null is added, so the
                // result always holds exactly one entry for this type.
                keys.Add(allSystemKeys.FirstOrDefault(item => item.Type == KeyType.NoneKeyType));
            }
            else if (type == KeyType.ASKKeyType)
            {
                // ASK and OTAR keep every matching key in source order; any other type returns an
                // empty collection.
                foreach (var ask in allSystemKeys.Where(item => item.Type == KeyType.ASKKeyType).ToList())
                {
                    keys.Add(ask);
                }
            }
            else if (type == KeyType.OTARKeyType)
            {
                foreach (var otar in allSystemKeys.Where(item => item.Type == KeyType.OTARKeyType).ToList())
                {
                    keys.Add(otar);
                }
            }

            return keys;
        }
    }
}
