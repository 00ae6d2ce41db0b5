namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The register application licence dialog's state (ShowRegisterApplicationLicenseDialogRequestedEvent).
    /// </summary>
    public class RegisterApplicationLicenseContext : ContextBase
    {
    }
}
