using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Discards the unsaved changes of the top-level set that holds the given set category or set:
    /// every operation on its document is undone. paras[0] is the category or set; paras[1], when
    /// true, asks the user to confirm first. Returns whether the changes were discarded.
    /// </summary>
    internal class DiscardSetCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any() || !(paras[0] is ITreeNode node))
            {
                return false;
            }

            Set topSet = node.GetTopLevelSet();
            return topSet != null && topSet.IsDirty;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var node = (ITreeNode)paras[0];
            bool needConfirmation = paras.Length > 1 && paras[1] is bool confirm && confirm;
            if (needConfirmation && !Interaction.ShowConfirmationDialog(Resources.RMC_Confirmation_DiscardSetChangeds, Resources.RMC_Title_DiscardSetChangeds))
            {
                return false;
            }

            Set topSet = node.GetTopLevelSet();
            ConfigEditorService.UndoLastModify(topSet);
            SetEditorUpdateNotifier.OnResetSet(topSet, true);
            return true;
        }
    }
}
