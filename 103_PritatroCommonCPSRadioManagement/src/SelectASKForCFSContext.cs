namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The select system key for CFS dialog's state (ShowSelectASKForCFSDialogRequestedEvent).
    /// </summary>
    public class SelectASKForCFSContext : ContextBase
    {
    }
}
