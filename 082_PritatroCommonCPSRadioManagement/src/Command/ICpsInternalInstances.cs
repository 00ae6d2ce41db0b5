namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.Password;
    using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
    using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
    using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;

    /// <summary>
    /// The shared instances plus the CPS services: archive, password, progress bar, validation and
    /// device licence handling. CpsInternalInstances implements it.
    /// </summary>
    public interface ICpsInternalInstances : IInternalInstances
    {
        ICpsOperation CpsOperation { get; }

        ICpsValidationService CpsValidationService { get; }

        IPasswordValidator PasswordValidator { get; }

        IProgressBarService ProgressBarService { get; }

        IArchiveOperationCreator ArchiveOperationCreator { get; }

        IArchiveHandler ArchiveHandler { get; }

        ICpsDeviceLicense CpsDeviceLicense { get; }
    }
}
