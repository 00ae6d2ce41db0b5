using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Removes sets with no dialog at all, for imports that remove the sets a file no longer
    /// holds; a set that cannot be removed is left as it is.
    /// </summary>
    internal class ForceRemoveSetCommandWithNoNotification : RemoveSetCommand, IRemoveSetCommandNoNotification
    {
        /// <summary>
        /// Runs the removal when it can run; otherwise returns false without throwing.
        /// </summary>
        public object TryExecute(params object[] paras)
        {
            return CanExecute(paras) ? ExecuteCmd(paras) : false;
        }

        protected override bool ShowRemoveShareableSetConfirmationDialog()
        {
            return true;
        }

        protected override void ShowNotificationDialog()
        {
        }

        protected override bool ShowSetReferenceDialog(ObservableCollection<RefRelationSet> allRefRelationSets)
        {
            return true;
        }
    }
}
