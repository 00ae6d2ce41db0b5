/*
 * Holds both sides of editing a pre-shared key: a partial object built from the original key, and
 * a full key object built from it that receives the edits and the given validator. Both setters
 * raise the single notification name "PreSharedKey" rather than their own property names, so
 * listeners have to watch that name.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class EditPreSharedKeyContext : ContextBase
    {
        public EditPreSharedKeyContext(PreSharedKey key, IUIModelValidate validator) : base()
        {
            this.OldKey = new PreSharedKeyPartial(key); ;
            // The validator is attached only to the new key, so only the edited side is validated.
            this.NewKey = new PreSharedKey(key);
            this.NewKey.Validator = validator;
        }

        private PreSharedKeyPartial _oldKey;
        public PreSharedKeyPartial OldKey
        {
            get { return _oldKey; }
            set
            {
                if (value != _oldKey)
                {
                    _oldKey = value;
                    if (!this.IsLoading)
                    {
                        RaisePropertyChanged("PreSharedKey");
                    }
                }
            }
        }

        private PreSharedKey _newKey;
        public PreSharedKey NewKey
        {
            get { return _newKey; }
            set
            {
                if (value != _newKey)
                {
                    _newKey = value;
                    if (!this.IsLoading)
                    {
                        RaisePropertyChanged("PreSharedKey");
                    }
                }
            }
        }
    }
}
