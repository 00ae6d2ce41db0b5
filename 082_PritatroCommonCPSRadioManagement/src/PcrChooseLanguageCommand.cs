/*
 * Applies the selected language packs to PCR templates, either directly or through a dialog that
 * shows the radios related to those templates.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Operation;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PcrChooseLanguageCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (!(paras[0] is SelectPCRLanguagePackContext context))
            {
                return false;
            }

            // When the server reports no radios referencing any of these templates, each template
            // maps to a null radio list and one batch op runs at once. For example, two templates
            // with zero referenced radios give two null entries.
            if (ServerAccessor.GetInstance().GetReferencedRadiosCount(context.Templates.Select(p => p.TemplateID).ToList()) <= 0)
            {
                var templatesRadios = new Dictionary<PCRTemplate, List<RadioBase>>();
                foreach (var template in context.Templates)
                {
                    templatesRadios.Add(template as PCRTemplate, null);
                }

                var oper = new SelectLanguagePackBatchOp(templatesRadios, context.SelectedLanguagePacks.ToList());
                ExecuteBatchOp(oper);
                return true;
            }

            // Otherwise the template-to-radio pairs are loaded into the context before the dialog
            // opens. The command returns true on both paths.
            context.RadioPairs = new LocalService.TemplateRelatedRadiosViewCache(context.Templates.ToList());
            Interaction.ShowApplyTemplatetoRelatedRadiosDialog(context);

            return true;
        }
    }
}
