using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Data transfer model between ViewModel and View
    /// </summary>
    public class AddPreSharedKeyContext : ContextBase
    {
        private PreSharedKey _pskKey = null;

        /// <summary>
        /// Gets or sets the value indicating whether CPS uses the CommonCPS flow or RM flow
        /// </summary>
        public bool? CpsMode { get; set; }
        /// <summary>
        /// Gets or sets the value indicating which command will be called from feature in KeyPadAlias
        /// </summary>
        public DelegateCommand CommandToCall { get; set; }
        /// <summary>
        /// Indicate the pre check need to override or open a add key pop up
        /// </summary>
        public bool ShouldOverrideExistingKey
        {
            get
            {
                // This is worked out on every read from the current active data context and raises
                // no change notification. A null context is not an ICollectionView, so it gives
                // true.
                return !(RuntimeInfo.ActiveDataContext is ICollectionView);
            }

        }

        /// <summary>
        /// The new PreSharedKey to add
        /// </summary>
        public PreSharedKey PreSharedKey
        {
            get
            {
                return this._pskKey;
            }
            set
            {
                if (value != this._pskKey)
                {
                    this._pskKey = value;
                    // While IsLoading is set, a new key is stored without notification.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("PreSharedKey");
                    }
                }
            }
        }
    }
}
