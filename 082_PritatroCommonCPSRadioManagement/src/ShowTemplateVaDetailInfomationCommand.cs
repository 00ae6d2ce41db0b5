/*
 * Enabled only for a TemplateBase that has an ID. When run, it loads the VA pack detail
 * information for that ID, shows it in the template VA packs dialog and returns null.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowTemplateVaDetailInfomationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            TemplateBase template = paras[0] as TemplateBase;

            return (template != null) && template.ID.HasValue;
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            ShowTemplateVAPacksContext context = new ShowTemplateVAPacksContext();

            TemplateBase templateBase = paras[0] as TemplateBase;
            // Reading ID.Value relies on the HasValue check made in CanExecute.
            var templateLanguages = LocalService.GetTemplateVADetailInfo(templateBase.ID.Value);
            context.VAPacksDetailInfo = templateLanguages;

            Interaction.ShowTemplateVAPacksDialog(context);
            return null;
        }
    }
}
