using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    /// <summary>
    /// Tells the user how many password attempts the device still allows.
    /// </summary>
    public interface IRemainingAttempts
    {
        void UpdateWarningMessage(PasswordContext context);
    }
}
