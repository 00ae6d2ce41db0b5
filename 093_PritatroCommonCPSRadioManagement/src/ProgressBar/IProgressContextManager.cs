using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    /// <summary>
    /// The progress dialog side of a progress run: its context, steps and closing.
    /// </summary>
    public interface IProgressContextManager
    {
        void SetContext(CpsProgressContext progressContext);

        void ShowCpsProgressDialog();

        void CompleteAll(string completedMessage, string notificationMessage = null, bool? isAutoClose = null);

        void CloseDialog();

        void SetIsShowHideOption(bool showHideOption);

        void ProgressChanged(object sender, ProgressChangedEventArgs e);

        void StartCurrentWorker();

        void CompleteCurrentWorker();
    }
}
