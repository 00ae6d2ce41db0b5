/*
 * Transfers symmetric key update data. OldKey holds a partial form of the selected key, NewKey
 * holds a full SymmetricKey built from it for the user to edit, and ActiveSet holds the set in
 * which the key is edited. The constructor fills the keys before the set and attaches the
 * validator to NewKey alone, so only the edited key is validated.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Data transfer model used to transfer Symmetric Key Update Data
    /// </summary>
    public class EditSymmetricKeyContext : ContextBase
    {
        private SymmetricKeyPartial _oldKey = null;
        private SymmetricKey _newKey = null;
        private Set _activeSet = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="originalKey">Selected key</param>
        /// <param name="activeSet">Active Set</param>
        /// <param name="validator">UI model validator</param>
        public EditSymmetricKeyContext(SymmetricKey originalKey, Set activeSet, IUIModelValidate validator)
            : base()
        {
            // OldKey uses the SymmetricKeyPartial type from the Key namespace and is built from
            // the same original key as NewKey.
            OldKey = new Key.SymmetricKeyPartial(originalKey);
            NewKey = new SymmetricKey(originalKey);
            // This must follow the NewKey assignment, otherwise Validator would be set on a null
            // reference.
            NewKey.Validator = validator;
            ActiveSet = activeSet;
        }

        /// <summary>
        /// The selected Symmetric Key to update
        /// </summary>
        public Key.SymmetricKeyPartial OldKey
        {
            get
            {
                return this._oldKey;
            }
            set
            {
                if (value != this._oldKey)
                {
                    this._oldKey = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SymmetricKey");
                    }
                }
            }
        }

        /// <summary>
        /// The update copy
        /// </summary>
        public SymmetricKey NewKey
        {
            get
            {
                return this._newKey;
            }
            set
            {
                if (value != this._newKey)
                {
                    this._newKey = value;
                    if (!IsLoading)
                    {
                        // Both key properties report changes under the SymmetricKey name, never
                        // OldKey or NewKey.
                        RaisePropertyChanged("SymmetricKey");
                    }
                }
            }
        }

        /// <summary>
        /// The currently active Set
        /// </summary>
        public Set ActiveSet
        {
            get
            {
                return this._activeSet;
            }
            set
            {
                if (value != this._activeSet)
                {
                    // Re-assigning the current set raises no Set notification. A different set
                    // does, unless IsLoading is true.
                    this._activeSet = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Set");
                    }
                }
            }
        }
    }
}
