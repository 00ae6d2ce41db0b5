/*
 * Saves raw codeplug bytes for a template, taking the bytes from paras[0], an optional radio from
 * paras[1] and an optional template from paras[2]. When no radio is given and no radio references
 * the template, the template is overwritten in place and its view-cache entry replaced. Otherwise
 * a save-as dialog runs: the data is saved under the new name, added to the view cache, and
 * applied through a batch operation to any radios ticked in the dialog.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    internal class SaveTemplateCommandFromCps : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            Radio radio = paras[1] as Radio;
            Template template = paras[2] as Template;
            byte[] rawData = paras[0] as byte[];
            // Missing raw data ends the command with false before any server access.
            if (rawData == null)
            {
                return false;
            }
            Template inputTemplate = null;
            if (radio != null)
            {
                // A supplied radio takes precedence: its working codeplug's template is used and
                // paras[2] is ignored.
                inputTemplate = radio.WorkingCodeplug.Template;
            }
            else
            {
                inputTemplate = template;
            }

            ITemplateService templateService = ServiceContainer.Instance.TemplateService;

            int inWorkingRadioCount = ServerAccessor.GetInstance(true).
                                       GetReferencedRadiosCount(new List<Guid> { inputTemplate.Uuid });
            // An unreferenced template whose stored raw data is missing cannot be saved and raises
            // a database-content error.
            if (inWorkingRadioCount == 0 && templateService.GetTemplateRawData(inputTemplate.Uuid, true) == null)
            {
                throw new LegacyCommonException(CommonErrorCode.Err_DBContentIsNull);
            }

            // With no radio and a reference count of 0 the template is overwritten; a count of 3,
            // or any supplied radio, leads to the save-as path instead.
            if (radio == null && inWorkingRadioCount == 0)
            {
                var templateSummary = templateService.SaveTemplate(inputTemplate, rawData);

                Dictionary<Guid, TemplateBase> templateInfoMap = new Dictionary<Guid, TemplateBase>();
                // The map is keyed by the template's own Uuid so the view cache replaces the
                // existing item instead of adding one.
                templateInfoMap.Add(inputTemplate.Uuid, templateSummary.ToUiModel(true));

                ViewCacheNotifier.NotifyViewCacheReplaceItems(templateInfoMap);

                return templateSummary;
            }

            SaveTemplateAsContext context = new SaveTemplateAsContext();
            // Defaults to cancelled so that closing the dialog without confirming leaves IsCancel
            // true.
            context.IsCancel = true;
            context.DefaultTemplateName = NameUtility.GetDefaultSaveAsName(inputTemplate.Name);
            context.RadioOptions = this.LocalService.GetReferencedRadioList(inputTemplate.Uuid, false);

            SaveTemplateAsContext outputContext = Interaction.ShowSaveTemplateAsDialog(context);

            if (outputContext.IsCancel)
            {
                // On cancel the unchanged input template is returned, not a saved summary.
                return inputTemplate;
            }

            // The same Template object is renamed before saving, and the saved summary is added to
            // the view cache as a new item rather than replacing the old one.
            inputTemplate.Name = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GetActualValue(outputContext.DefaultTemplateName);
            var newTemplateSummary = templateService.SaveTemplate(inputTemplate, rawData);
            ViewCacheNotifier.NotifyViewCacheAddItems(new List<TemplateBase> { newTemplateSummary.ToUiModel(true) });

            // Save template as, and if there it some selected appling radios, push the new template to it.
            IList<RadioBase> applingRadios = outputContext.ShowingRadioOptions
                                            .Where(ro => ro.Option)
                                            .Select(ro => ro.InnerRadio).ToList();
            // With no ticked radios the save-as result is returned without applying it anywhere.
            if (!applingRadios.Any())
            {
                return newTemplateSummary;
            }

            // The ticked radios receive the newly saved template, identified by the Uuid of the
            // returned summary.
            ApplyTemplateBatchOp batchOp = new ApplyTemplateBatchOp(applingRadios,
                 newTemplateSummary.Uuid, CommandType.ApplyTemplate);
            this.ExecuteBatchOp(batchOp);

            return newTemplateSummary;
        }
    }
}
