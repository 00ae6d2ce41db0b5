using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    /// <summary>
    /// Decides whether a password is needed and may be tried for one archive or device, and checks
    /// the one the user confirmed.
    /// </summary>
    public interface IPasswordHandler
    {
        bool IsPasswordRequired();

        bool CanTryPassword();

        void PasswordConfirmed(DelegateCommand callback);
    }
}
