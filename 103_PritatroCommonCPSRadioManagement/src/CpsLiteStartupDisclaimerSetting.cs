/*
 * Holds the "hide this dialog" checkbox state for a startup disclaimer. The stored value always
 * updates, but the change notification is held back while the model is loading.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CpsLiteStartupDisclaimerSetting : UIModelBase
    {
        private bool hideDialogChecked;

        public bool HideDialogChecked
        {
            get { return hideDialogChecked; }
            set
            {
                if (value != hideDialogChecked)
                {
                    hideDialogChecked = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HideDialogChecked");
                    }
                }
            }
        }
    }
}
