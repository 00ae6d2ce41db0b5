using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Shows the CPS Lite startup disclaimer unless the user chose not to see it again, as
    /// ShowUpdateLogSettingWindowCommand does for the log upload suggestion.
    /// </summary>
    internal class ShowCpsLiteStartupDisclaimerWindowCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (DialogVisibility.GetDialogVisibilitySetting(UserOperationType.Disclaimer))
            {
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ShowCpsLiteStartupDisclaimerViewRequestedEvent>()
                    .Publish(new CpsLiteStartupDisclaimerSetting { HideDialogChecked = false });
            }

            return true;
        }
    }
}
