using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The save set confirmation dialog's state (ShowSaveSetConfirmationDialogRequestedEvent): the
    /// configurations the save changes, whether the save may go on at all, and the user's answer.
    /// </summary>
    public class SaveSetConfirmationContext : ContextBase
    {
        public ICollectionView ImpactedConfigurations { get; set; }

        public bool CanProceedAnyway { get; set; }

        public bool IsConfirmed { get; set; }
    }
}
