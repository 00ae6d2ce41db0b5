/*
 * Runs batch operations that push a PCR template change, either a firmware upgrade or a language
 * pack selection, onto the radios tied to each template. CanExecute and ExecuteCmd both read the
 * first argument as an ApplyTemplatetoRelatedRadiosContext and branch on its ContextOperation. The
 * Files and LanguagePacks branches then use that same object as the matching subclass. CanExecute
 * allows a run only when at least one template–radio pair is selected and no pair carries error
 * text. ExecuteCmd builds one batch op from the context and hands it to ExecuteBatchOp from
 * CommandBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Operation;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ApplyTemplatetoRelatedRadiosCommand : CommandBase
    {
        /// <summary>
        /// Returns false when the first argument is not a context, and otherwise decides by
        /// operation kind. For example, Files with pairs A→radio1 and B→radio2 and no errors gives
        /// true, while any pair with a non-empty ErrorString gives false.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (!(paras[0] is ApplyTemplatetoRelatedRadiosContext contextForSelectRadio))
            {
                return false;
            }

            switch (contextForSelectRadio.ContextOperation)
            {
                case ApplyTemplatetoRelatedRadiosContext.Operation.Files:
                    {
                        var result = false;
                        if (!paras.Any())
                        {
                            throw new ArgumentNullException(nameof(paras));
                        }

                        // Files mode reads the upgrade-specific context, which carries both the
                        // selected firmware and the pairs.
                        var context = paras[0] as ApplyTemplatetoRelatedRadiosContextForPCRUpgarde;
                        if (context.SelectedRadioPairs != null && context.SelectedRadioPairs.Any())
                        {
                            // A pair with no radio is a template with nothing to apply to, and
                            // even one such pair blocks the upgrade, just as an error does.
                            var templateRadioPairs = context.SelectedRadioPairs.Where(item => item.Radio == null).ToList();
                            var errorTemplate = context.SelectedRadioPairs.Where(item => !string.IsNullOrEmpty(item.ErrorString)).ToList();

                            if (!templateRadioPairs.Any() && !errorTemplate.Any())
                            {
                                result = true;
                            }
                        }

                        return result;
                    }

                case ApplyTemplatetoRelatedRadiosContext.Operation.LanguagePacks:
                    {
                        var result = false;
                        if (!paras.Any())
                        {
                            throw new ArgumentNullException(nameof(paras));
                        }

                        // Language pack mode reads the language-pack context and checks only error
                        // strings, so pairs without a radio still pass here.
                        var context = paras[0] as SelectPCRLanguagePackContext;
                        if (context.SelectedRadioPairs != null && context.SelectedRadioPairs.Any())
                        {
                            if (!context.SelectedRadioPairs.Where(item => !string.IsNullOrEmpty(item.ErrorString)).ToList().Any())
                            {
                                result = true;
                            }
                        }

                        return result;
                    }

                case ApplyTemplatetoRelatedRadiosContext.Operation.RadioPairs:
                    {
                        var result = false;
                        if (!paras.Any())
                        {
                            throw new ArgumentNullException(nameof(paras));
                        }

                        // The RadioPairs kind applies the same rule on the base context: there
                        // must be selected pairs and none may have error text.
                        var context = paras[0] as ApplyTemplatetoRelatedRadiosContext;
                        if (context.SelectedRadioPairs != null && context.SelectedRadioPairs.Any())
                        {
                            if (!context.SelectedRadioPairs.Where(item => !string.IsNullOrEmpty(item.ErrorString)).ToList().Any())
                            {
                                result = true;
                            }
                        }

                        return result;
                    }

                // Any other operation kind is always allowed.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns false only when the argument is not a context and true otherwise. RadioPairs and
        /// any other kind fall through without running a batch op.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (!(paras[0] is ApplyTemplatetoRelatedRadiosContext contextForSelectRadio))
            {
                return false;
            }

            switch (contextForSelectRadio.ContextOperation)
            {
                case ApplyTemplatetoRelatedRadiosContext.Operation.LanguagePacks:
                    SelectLPforPCR(contextForSelectRadio);
                    break;
                case ApplyTemplatetoRelatedRadiosContext.Operation.Files:
                    PCRUpgradeFirmware(paras[0] as ApplyTemplatetoRelatedRadiosContextForPCRUpgarde);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Builds a map from each PCR template to the radios it should reach, then runs one
        /// language pack batch op for all of them. Selected pairs are grouped by template, so a
        /// template picked with three radios maps to a list of those three.
        /// </summary>
        private void SelectLPforPCR(ApplyTemplatetoRelatedRadiosContext aContext)
        {
            if (!(aContext is SelectPCRLanguagePackContext context))
            {
                return;
            }

            var templatesRadios = new Dictionary<PCRTemplate, List<RadioBase>>();
            foreach (var pair in context.SelectedRadioPairs.GroupBy(p => p.Template, (p, v) => new { template = p, radioList = v }))
            {
                templatesRadios.Add(pair.template as PCRTemplate, pair.radioList.Select(p => p.Radio).ToList());
            }

            foreach (var template in context.Templates)
            {
                // Templates are matched by TemplateUuid against TemplateID. A template already
                // present from the grouping is skipped, since adding it again would make
                // Dictionary.Add throw. Unmatched templates get a null radio list, the same form
                // PcrChooseLanguageCommand uses when no radios refer to the templates.
                if (context.SelectedRadioPairs.FirstOrDefault(p => (p.TemplateUuid == template.TemplateID)) == null)
                {
                    templatesRadios.Add(template as PCRTemplate, null);
                }
            }

            var oper = new SelectLanguagePackBatchOp(templatesRadios, context.SelectedLanguagePacks.ToList());
            ExecuteBatchOp(oper);
        }

        /// <summary>
        /// Passes the firmware from the nested firmware context, the selected pairs and all
        /// templates to a single batch op.
        /// </summary>
        private void PCRUpgradeFirmware(ApplyTemplatetoRelatedRadiosContextForPCRUpgarde contextForSelectRadio)
        {
            var upgradeFirmwareOp = new PCRUpgradeFirmwareBatchOpForTemplate(contextForSelectRadio.SelectFirmwareContext.SelectedFirmware, contextForSelectRadio.SelectedRadioPairs, contextForSelectRadio.Templates);
            ExecuteBatchOp(upgradeFirmwareOp);
        }
    }
}
