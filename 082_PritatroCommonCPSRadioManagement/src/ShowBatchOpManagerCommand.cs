/*
 * Opens the batch progress dock panel.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    class ShowBatchOpManagerCommand : CommandBase
    {
        /// <summary>
        /// Open the Dock panel window
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            InteractionFactory.GetInstance().ShowProgressWindow(DockPanelNames.BatchProgressPanel);
            // Always reports success once the panel has been requested.
            return true;
        }
    }
}
