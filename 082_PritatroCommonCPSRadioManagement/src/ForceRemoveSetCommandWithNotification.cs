using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Removes sets without asking for confirmation, whether they are shareable or referenced;
    /// only a set that cannot be removed is still reported to the user.
    /// </summary>
    internal class ForceRemoveSetCommandWithNotification : RemoveSetCommand
    {
        protected override bool ShowRemoveShareableSetConfirmationDialog()
        {
            return true;
        }

        protected override void ShowNotificationDialog()
        {
            Interaction.ShowNotificationDialog(Resources.RMC_DeleteShareableEmbeddedSets, Resources.RMC_Title_DeleteSets);
        }

        protected override bool ShowSetReferenceDialog(ObservableCollection<RefRelationSet> allRefRelationSets)
        {
            return true;
        }
    }
}
