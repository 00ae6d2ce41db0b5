namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The save set confirmation dialog's state (ShowSaveSetConfirmationDialogRequestedEvent).
    /// </summary>
    public class SaveSetConfirmationContext : ContextBase
    {
    }
}
