/*
 * Turns the two password fields of an add key view password dialog into a stored hash. CanExecute
 * enables the command only while both fields are free of validation errors. ExecuteCmd hashes the
 * first field through the shared PasswordCommandBase helper.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.UIValidators;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class AddKeyViewPasswordCommand : PasswordCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Both the password and its confirmation must be PasswordModel instances. Anything
            // else, including a missing value, throws rather than just disabling the command.
            if (!(paras[0] is PasswordModel keyViewPassword) || !(paras[1] is PasswordModel confirmKeyViewPassword))
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "PasswordModel");
            }

            return string.IsNullOrEmpty(keyViewPassword.PasswordValueError) && string.IsNullOrEmpty(confirmKeyViewPassword.PasswordValueError);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var keyViewPassword = paras[0] as PasswordModel;
            if (keyViewPassword == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "keyViewPassword");
            }

            if (!(paras[1] is PasswordModel confirmKeyViewPassword))
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "confirmKeyViewPassword");
            }

            // Only the first password is hashed, and the string form of the hash is what the
            // caller receives.
            return PreparePasswordHash(keyViewPassword.PasswordValue);
        }
    }
}
