using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Implementation of <see cref="ICommand"/> interface for command of removing set with notification.
    /// </summary>
    internal class RemoveSetCommandWithNotification : RemoveSetCommand
    {
        /// <summary>
        /// Shows the remove shareable set confirmation dialog.
        /// </summary>
        /// <returns></returns>
        protected override bool ShowRemoveShareableSetConfirmationDialog()
        {
            return Interaction.ShowRemoveShareableSetConfirmationDialog();
        }

        /// <summary>
        /// Shows the notification dialog.
        /// </summary>
        protected override void ShowNotificationDialog()
        {
            Interaction.ShowNotificationDialog(Resources.RMC_DeleteShareableEmbeddedSets, Resources.RMC_Title_DeleteSets);
        }

        /// <summary>
        /// Shows the set reference dialog.
        /// </summary>
        /// <param name="allRefRelationSets">All reference relation sets.</param>
        /// <returns></returns>
        protected override bool ShowSetReferenceDialog(ObservableCollection<RefRelationSet> allRefRelationSets)
        {
            // IsConfirmed is read after the dialog returns and becomes the user's yes or no.
            var context = new ShowSetReferenceContext();
            context.RefRelationSets = allRefRelationSets;
            Interaction.ShowSetReferenceDialog(context);
            return context.IsConfirmed;
        }
    }
}
