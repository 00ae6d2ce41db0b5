/*
 * Carries a RAS key edit between the key view model and its view. The constructor builds OldKey, a
 * partial form of the selected key, and NewKey, a full key built from the same original. It then
 * gives the validator to NewKey and finally records the active set. The view edits NewKey while
 * OldKey stays as built.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Datatransfer model between Key View Model and Key View
    /// </summary>
    public class EditRASKeyContext : ContextBase
    {
        private RASKeyPartial _oldKey = null;
        private RASKey _newKey = null;
        private Set _activeSet = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="originalKey">Selected RAS Key</param>
        /// <param name="activeSet">Active Set</param>
        /// <param name="validator">UI model validator</param>
        public EditRASKeyContext(RASKey originalKey, Set activeSet, IUIModelValidate validator)
            : base()
        {
            OldKey = new RASKeyPartial(originalKey);
            NewKey = new RASKey(originalKey);
            // The validator goes on NewKey, not OldKey, so only the edited key is checked. It
            // needs NewKey set on the line above.
            NewKey.Validator = validator;
            ActiveSet = activeSet;
        }

        /// <summary>
        /// The selected RAS key to update
        /// </summary>
        public RASKeyPartial OldKey
        {
            get
            {
                return this._oldKey;
            }
            set
            {
                // The setter changes the field and notifies only when the value differs by !=, and
                // stays silent while IsLoading is true.
                if (value != this._oldKey)
                {
                    this._oldKey = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("RASKey");
                    }
                }
            }
        }

        /// <summary>
        /// The update copy
        /// </summary>
        public RASKey NewKey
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
                        // Both key setters use the RASKey name, so a binding on that name
                        // refreshes for either key.
                        RaisePropertyChanged("RASKey");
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
