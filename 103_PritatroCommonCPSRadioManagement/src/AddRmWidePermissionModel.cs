using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates an ADFS RmWide Permission.
    /// </summary>
    public class AddRmWidePermissionModel : AddPermissionCommonModel
    {
        /// <summary>
        /// Resources
        /// </summary>
        private bool _symmetricKey = false;
        private bool _privacyKey = false;
        private bool _rasKey = false;
        private bool _otapKey = false;
        private bool _preSharedKey = false;

        /// <summary>
        /// Permissions
        /// </summary>
        private bool _read = false;
        private bool _write = false;

        /// <summary>
        /// Resource's hash map
        /// </summary>
        public Dictionary<string, bool> ResourceSelection { get; set; }

        /// <summary>
        /// Gets and sets the value of the resource 'symmetricKey'
        /// </summary>
        public bool SymmetricKey
        {
            get
            {
                return _symmetricKey;
            }

            set
            {
                if (value != _symmetricKey)
                {
                    _symmetricKey = value;
                    // Resource keys are plural ("SymmetricKeys"), unlike the property name;
                    // ResourceSelection must be assigned before any resource setter runs or it
                    // throws.
                    ResourceSelection["SymmetricKeys"] = _symmetricKey;
                    RaisePropertyChanged("SymmetricKey");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the resource 'privacyKey'
        /// </summary>
        public bool PrivacyKey
        {
            get
            {
                return _privacyKey;
            }

            set
            {
                if (value != _privacyKey)
                {
                    _privacyKey = value;
                    // Key "PrivacyKeys"; the entry is written only when the flag changes, so an
                    // untouched resource may have no entry.
                    ResourceSelection["PrivacyKeys"] = _privacyKey;
                    RaisePropertyChanged("PrivacyKey");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the resource 'rasKey'
        /// </summary>
        public bool RasKey
        {
            get
            {
                return _rasKey;
            }

            set
            {
                if (value != _rasKey)
                {
                    _rasKey = value;
                    // Key "RasKeys".
                    ResourceSelection["RasKeys"] = _rasKey;
                    RaisePropertyChanged("RasKey");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the resource 'otapKey'
        /// </summary>
        public bool OtapKey
        {
            get
            {
                return _otapKey;
            }

            set
            {
                if (value != _otapKey)
                {
                    _otapKey = value;
                    // Key "OtapKeys".
                    ResourceSelection["OtapKeys"] = _otapKey;
                    RaisePropertyChanged("OtapKey");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the resource 'preSharedKey'
        /// </summary>
        public bool PreSharedKey
        {
            get
            {
                return _preSharedKey;
            }

            set
            {
                if (value != _preSharedKey)
                {
                    _preSharedKey = value;
                    // Key "PreSharedKeys".
                    ResourceSelection["PreSharedKeys"] = _preSharedKey;
                    RaisePropertyChanged("PreSharedKey");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the permission 'read'
        /// </summary>
        public bool Read
        {
            get
            {
                return _read;
            }

            set
            {
                if (value != _read)
                {
                    _read = value;
                    // Permission flags go into the inherited PermissionSelection with lowercase
                    // keys, apart from the resource flags above.
                    this.PermissionSelection["read"] = _read;
                    RaisePropertyChanged("Read");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the permission 'write'
        /// </summary>
        public bool Write
        {
            get
            {
                return _write;
            }

            set
            {
                if (value != _write)
                {
                    _write = value;
                    // Key "write"; PermissionSelection must be assigned before this runs.
                    this.PermissionSelection["write"] = _write;
                    RaisePropertyChanged("Write");
                }
            }
        }
    }
}
