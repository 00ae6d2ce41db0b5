/*
 * Opens the template conversion dialog with a new context holding a new TemplateViewCache, and
 * returns true once that call returns.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowTemplateConversionDialogCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = new TemplateConversionContext();

            context.Templates = new TemplateViewCache();

            Interaction.ShowTemplateConversionDialog(context);

            return true;
        }
    }
}
