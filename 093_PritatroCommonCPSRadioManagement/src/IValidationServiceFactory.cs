namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The validation services of the running product line.
    /// </summary>
    public interface IValidationServiceFactory
    {
        IValidationUiServiceBase UIValidateService { get; }

        IRadioValidationService RadioValidationService { get; }
    }
}
