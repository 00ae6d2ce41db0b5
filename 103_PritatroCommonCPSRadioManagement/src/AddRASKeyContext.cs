/*
 * Carries the RAS key being added and the active set category for its dialog. Each setter ignores
 * an assignment equal under != and otherwise stores the value. Notifications happen only when
 * IsLoading is false, so values set during loading reach listeners without events.
 */
using System.Security.Cryptography.X509Certificates;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddRASKeyContext : ContextBase
    {
        #region Fields
        private RASKey _rasKey;
        /// <summary>
        /// Backing value for ActiveSetCategory. It is updated even while IsLoading is true, though
        /// no event is raised then.
        /// </summary>
        private SetCategory _activeSetCategory;
        #endregion
        #region  Properties
        public RASKey RASKey
        {
            get { return this._rasKey; }
            set
            {
                if (value != this._rasKey)
                {
                    this._rasKey = value;

                    if (!this.IsLoading)
                        RaisePropertyChanged(() => RASKey);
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
