/*
 * Wraps one OTAPKey for its add dialog. A change is raised only when a different instance is
 * assigned outside loading.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddOTAPKeyContext : ContextBase
    {
        #region Fields
        private OTAPKey _otapKey;
        #endregion
        #region  Properties
        public OTAPKey OTAPKey
        {
            get { return this._otapKey; }
            set
            {
                if (value != this._otapKey)
                {
                    this._otapKey = value;

                    // While loading, the new key is stored without notification.
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => OTAPKey);
                }
            }
        }
        #endregion
    }
}
