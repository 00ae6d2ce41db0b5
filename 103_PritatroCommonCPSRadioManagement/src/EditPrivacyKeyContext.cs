/*
 * Carries a privacy key edit between the view model and the view. OldKey keeps a partial form of
 * the selected key, NewKey is a full key built from it that receives the edits, and ActiveSet
 * names the set being edited. The constructor sets the active set first, then both keys, then
 * gives the validator to NewKey.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Datatransfer model between Key View Model and Key View
    /// </summary>
    public class EditPrivacyKeyContext : ContextBase
    {
        private PrivacyKeyPartial _oldKey = null;
        private PrivacyKey _newKey = null;
        private Set _activeSet = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">Selected Key</param>
        /// <param name="set">Active Set</param>
        /// <param name="validator">UI model validator</param>
        public EditPrivacyKeyContext(PrivacyKey key, Set set, IUIModelValidate validator)
            : base()
        {
            // Setting ActiveSet here raises a Set notification unless IsLoading is true at that
            // point.
            ActiveSet = set;
            OldKey = new PrivacyKeyPartial(key);
            NewKey = new PrivacyKey(key);
            // Only NewKey gets the validator, and this line needs NewKey assigned first, so it
            // must stay after the line above.
            NewKey.Validator = validator;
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
                // Assigning a value that is not different under != does nothing, so no
                // notification fires.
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


        /// <summary>
        /// The selected Key to update
        /// </summary>
        public PrivacyKeyPartial OldKey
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
                        // OldKey and NewKey share the PrivacyKey notification name.
                        RaisePropertyChanged("PrivacyKey");
                    }
                }
            }
        }

        /// <summary>
        /// The update copy
        /// </summary>
        public PrivacyKey NewKey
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
                        RaisePropertyChanged("PrivacyKey");
                    }
                }
            }
        }
    }
}
