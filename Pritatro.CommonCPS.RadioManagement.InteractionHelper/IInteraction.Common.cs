using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial interface IInteraction
    {
        /// <summary>
        /// Shows the dialog that clears the data of the old database, opened on the given progress.
        /// </summary>
        void ShowClearDataDialog(ClearOldDBContext context);
    }
}
