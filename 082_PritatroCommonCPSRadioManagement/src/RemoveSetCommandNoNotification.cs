using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Removes sets asking the usual confirmations, but tells nothing when a set cannot be
    /// removed: it reports false instead, for pastes that remove the sets the clipboard lacks.
    /// </summary>
    internal class RemoveSetCommandNoNotification : RemoveSetCommand, IRemoveSetCommandNoNotification
    {
        public object TryExecute(params object[] paras)
        {
            return CanExecute(paras) ? ExecuteCmd(paras) : false;
        }

        protected override bool ShowRemoveShareableSetConfirmationDialog()
        {
            return Interaction.ShowRemoveShareableSetConfirmationDialog();
        }

        protected override void ShowNotificationDialog()
        {
        }

        protected override bool ShowSetReferenceDialog(ObservableCollection<RefRelationSet> allRefRelationSets)
        {
            var context = new ShowSetReferenceContext();
            context.RefRelationSets = allRefRelationSets;
            Interaction.ShowSetReferenceDialog(context);
            return context.IsConfirmed;
        }
    }
}
