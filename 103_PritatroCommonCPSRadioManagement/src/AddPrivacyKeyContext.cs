/*
 * Carries the privacy key being added and the set category it belongs to. Both setters store a
 * value only when it differs under != and notify only while IsLoading is false, so loading fills
 * them silently. The category setter raises two events for one change.
 */
using System.Security.Cryptography.X509Certificates;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddPrivacyKeyContext : ContextBase
    {
        #region Fields
        private PrivacyKey _privacyKey;
        /// <summary>
        /// Backing value for ActiveSetCategory. Reassigning a value equal under != leaves it
        /// unchanged and raises nothing.
        /// </summary>
        private SetCategory _activeSetCategory;
        #endregion
        #region  Properties
        public PrivacyKey PrivacyKey
        {
            get { return this._privacyKey; }
            set
            {
                if (value != this._privacyKey)
                {
                    this._privacyKey = value;

                    if (!this.IsLoading)
                        RaisePropertyChanged(() => PrivacyKey);
                }
            }
        }
        public SetCategory ActiveSetCategory
        {
            get
            {
                return this._activeSetCategory;
            }
            set
            {
                if (value != this._activeSetCategory)
                {
                    this._activeSetCategory = value;
                    // The change is raised under both "ActiveSetCategory" and "SetCategory",
                    // so listeners may use either name.
                    if (!this.IsLoading)
                    {
                        RaisePropertyChanged(() => ActiveSetCategory);
                        RaisePropertyChanged("SetCategory");
                    }
                }
            }
        }
        #endregion
    }
}
