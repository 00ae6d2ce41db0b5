/*
 * Opens the radio conversion dialog with a fresh context whose radio list is an offline
 * RadioViewCache built on a new Group, then returns true.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowRadioConversionDialogCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = new RadioConversionContext();

            var group = new Group();

            context.Radios = new RadioViewCache(group, WorkMode.Offline);

            Interaction.ShowRadioConversionDialog(context);

            return true;
        }
    }
}
