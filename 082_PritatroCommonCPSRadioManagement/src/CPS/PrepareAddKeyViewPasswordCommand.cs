/*
 * Opens the add key view password dialog on a new context that uses a PasswordModelValidator.
 * After the dialog call returns, it returns whatever KeyViewPassword the context then holds.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.UIValidators;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareAddKeyViewPasswordCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var interaction = InteractionFactory.GetInstance();
            var addKeyViewPasswordContext = new AddKeyViewPasswordContext(new PasswordModelValidator());
            interaction.ShowAddKeyViewPasswordDialog(addKeyViewPasswordContext);

            return addKeyViewPasswordContext.KeyViewPassword;
        }
    }
}
