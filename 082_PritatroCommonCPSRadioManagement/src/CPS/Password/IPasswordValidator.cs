namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    using LocalService.ProgressBar;
    using UIModels;

    /// <summary>
    /// Asks for and checks the password of an archive or device before an operation goes on.
    /// </summary>
    public interface IPasswordValidator
    {
        bool ValidatePassword(PasswordContext passwordContext, IProgressBarService progressBarService = null);

        IPasswordHandler CreateHandler(PasswordContext passwordContext);
    }
}
