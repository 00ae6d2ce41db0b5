/*
 * Opens the change key view password dialog for a given stored hash. It returns the
 * ChangeKeyViewPasswordContext that the dialog worked on. That is the type
 * ChangeKeyViewPasswordCommand expects as its first parameter.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.UIValidators;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareChangeKeyViewPasswordCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // Only a string passes this check. A null first parameter fails the pattern match and
            // throws here.
            if (!(paras[0] is string previousKeyViewPasswordHash))
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "previousKeyViewPasswordHash");
            }

            var interaction = InteractionFactory.GetInstance();
            var passwordValidator = new PasswordModelValidator();
            var changeKeyViewPasswordContext = new ChangeKeyViewPasswordContext(previousKeyViewPasswordHash, passwordValidator);

            interaction.ShowChangeKeyViewPasswordDialog(changeKeyViewPasswordContext);

            return changeKeyViewPasswordContext;
        }
    }
}
