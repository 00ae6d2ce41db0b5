/*
 * Carries the symmetric key being added and the set category it is added under. Both setters skip
 * a value equal under != and otherwise store it. They notify only while IsLoading is false, so
 * values filled during loading raise nothing, and a category change fires two events.
 */
using System.Security.Cryptography.X509Certificates;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddSymmetricKeyContext : ContextBase
    {
        #region Fields
        private SymmetricKey _symmetricKey;
        /// <summary>
        /// Backing value for ActiveSetCategory. Assigning the current value again neither stores
        /// nor notifies.
        /// </summary>
        private SetCategory _activeSetCategory;
        #endregion

        #region  Properties
        public SymmetricKey SymmetricKey
        {
            get { return this._symmetricKey; }
            set
            {
                if (value != this._symmetricKey)
                {
                    this._symmetricKey = value;

                    if (!this.IsLoading)
                        RaisePropertyChanged(() => SymmetricKey);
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
