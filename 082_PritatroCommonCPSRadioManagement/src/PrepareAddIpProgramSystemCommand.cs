/*
 * Opens the add-IP-programming-system dialog with a new context validated by
 * IpProgramSystemContextValidator; the parameters are ignored and the command returns true.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareAddIpProgramSystemCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var interaction = InteractionHelper.InteractionFactory.GetInstance();

            var context = new AddIPProgramSystemContext();
            context.Validator = new LocalService.IpProgramSystemContextValidator();
            interaction.ShowAddIPProgramSystemDialog(context);
            return true;
        }

    }
}
