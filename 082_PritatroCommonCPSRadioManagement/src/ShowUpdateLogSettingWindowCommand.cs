/*
 * Raises the log-setting request only when log upload is off and the upload suggestion is still
 * set to appear.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using UserOperationType = Pritatro.CommonCPS.RadioManagement.UIModels.UserOperationType;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class ShowUpdateLogSettingWindowCommand : CpsCommandBase
    {
      

        public override bool CanExecute(params object[] paras)
        {
            return true; 
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            bool uploadToServer;
            bool.TryParse(UserConfig.Settings.UploadLogToServer, out uploadToServer);
            // messageBoxResult is the inverse of the visibility setting. For example, with
            // UploadLogToServer "False" and the suggestion visible, both values are false and the
            // request is raised. Turning upload on or hiding the suggestion skips the request.
            bool messageBoxResult = !DialogVisibility.GetDialogVisibilitySetting(UserOperationType.ShowUploadLogSuggestion);

            if (!uploadToServer && !messageBoxResult)
            {
                var logSetting = new LogSetting();
                logSetting.HideDialogChecked = false;
                logSetting.UploadToServer = false;
                CpsInternalInstances.Interaction.ShowUpdateLogSettingRequestedEvent(logSetting);              
            }
            return true;
        }
    }
}
