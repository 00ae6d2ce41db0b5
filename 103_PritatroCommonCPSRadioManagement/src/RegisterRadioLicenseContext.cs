namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The register radio licence dialog's state (ShowRegisterRadioLicenseDialogRequestedEvent).
    /// </summary>
    public class RegisterRadioLicenseContext : ContextBase
    {
    }
}
