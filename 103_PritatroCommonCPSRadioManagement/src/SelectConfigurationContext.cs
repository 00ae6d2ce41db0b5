namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The select configuration dialog's state (ShowSelectConfigurationDialogRequestedEvent).
    /// </summary>
    public class SelectConfigurationContext : ContextBase
    {
    }
}
