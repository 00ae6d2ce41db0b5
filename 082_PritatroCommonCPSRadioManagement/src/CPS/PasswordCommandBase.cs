/*
 * Gives password commands both the byte-array and the string form of a password hash. Each form is
 * delegated to PasswordHashGenerator without change.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    public abstract class PasswordCommandBase : CpsCommandBase
    {
        protected byte[] PreparePasswordHashBytes(string passwordValue)
        {
            return PasswordHashGenerator.PreparePasswordHashBytes(passwordValue);
        }

        protected string PreparePasswordHash(string passwordValue)
        {
            return PasswordHashGenerator.PreparePasswordHash(passwordValue);
        }

    }
}
