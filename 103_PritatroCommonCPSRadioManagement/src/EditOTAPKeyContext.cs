/*
 * Holds the state for editing an OTAP key: a partial snapshot of the selected key in OldKey, an
 * editable key built from it in NewKey, and the set the key belongs to. The constructor fills all
 * three and hands the validator only to NewKey, so validation follows the editable key.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class EditOTAPKeyContext : ContextBase
    {
        private OTAPKeyPartial _oldKey = null;
        private OTAPKey _newKey = null;
        private Set _activeSet = null;

        public EditOTAPKeyContext(OTAPKey originalKey, Set activeSet, IUIModelValidate validator)
            : base()
        {
            // OldKey and NewKey are both built from originalKey, giving a before and after pair
            // for the edit.
            OldKey = new OTAPKeyPartial(originalKey);
            NewKey = new OTAPKey(originalKey);
            NewKey.Validator = validator;
            ActiveSet = activeSet;
        }

        public OTAPKeyPartial OldKey
        {
            get
            {
                return _oldKey;
            }
            set
            {
                if (value != _oldKey)
                {
                    _oldKey = value;
                    if (!IsLoading)
                    {
                        // Both key setters raise the notification named OTAPKey, so a listener on
                        // that name hears either key being replaced.
                        RaisePropertyChanged("OTAPKey");
                    }
                }
            }
        }

        public OTAPKey NewKey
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
                        RaisePropertyChanged("OTAPKey");
                    }
                }
            }
        }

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
