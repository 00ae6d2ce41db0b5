/*
 * Runs a cancellable batch that applies a chosen set of language packs to PCR templates, each
 * paired with the radios that use it. For each template it re-reads the server copy, rejects it if
 * missing or out of date, and builds a summary and a validation set for each radio, noting any
 * radio that cannot take a job or does not match the template model. It then sends everything to
 * the server in one call per template and updates the view cache with the resulting template. A
 * template's CommonException becomes a failure job named after that template, and progress counts
 * each template processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Operation
{
    public class SelectLanguagePackBatchOp : AbstractBatchOp<KeyValuePair<PCRTemplate, List<RadioBase>>>
    {
        private readonly List<LanguagePack> selectedLanguagePackList;

        /// <summary>
        /// The base receives null; the work items are instead the template/radio pairs taken from
        /// the dictionary, one per template.
        /// </summary>
        public SelectLanguagePackBatchOp(Dictionary<PCRTemplate, List<RadioBase>> selectedtemplateList,
            List<LanguagePack> selectedLanguagePackList)
            : base(null)
        {
            this.selectedLanguagePackList = selectedLanguagePackList;
            this.SelectedItems = selectedtemplateList.ToList();
        }

        public override JobType Type => JobType.SelectLanguagePackJob;

        public override string JobName => Resources.SelectLanguagePackJobName;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int processed = 0;
            // Each item is one template with its radios; a null radio list still sends the
            // template to the server, just with no radios.
            foreach (var selectedItem in this.SelectedItems)
            {
                if (this.CancellationPending)
                {
                    return;
                }

                try
                {
                    PCRTemplate templateToDistribute = selectedItem.Key;
                    MatrixTemplate rawTemplate = ServerAccessor.GetInstance()
                        .GetTemplate(templateToDistribute.TemplateID) as MatrixTemplate;
                    if (rawTemplate == null)
                    {
                        throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.SelectedTemplateIsNull);
                    }

                    // A timestamp differing from the cached template means it changed on the
                    // server after selection, so this template fails with DataIsOutOfDate.
                    if (!Utility.CompareTimeStamp(rawTemplate.Timestamp, templateToDistribute.TimeStamp))
                    {
                        throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.DataIsOutOfDate);
                    }

                    List<EntitySummary> radios = new List<EntitySummary>();
                    // The template's own validation set goes first; each radio's set is appended
                    // after it.
                    List<ValidateEntitySet> list = new List<ValidateEntitySet> { Utility.GetValidateSet(rawTemplate) };
                    if (selectedItem.Value != null)
                    {
                        foreach (RadioBase radio in selectedItem.Value)
                        {
                            if (radio != null)
                            {
                                EntitySummary radioSummary = new EntitySummary()
                                { Uuid = radio.DeviceUuid, Name = radio.SerialNumber };
                                CommonExceptionData exceptionData = null;
                                if (!ServiceContainer.Instance.ValidationService.CanCreateJob(radio.JobStatus))
                                {
                                    exceptionData =
                                        CommonExceptionDataFactory.Create(
                                            CommonErrorCode.CanNotCreateJob,
                                            radio.SerialNumber);
                                }

                                try
                                {
                                    // This check runs after the job-status check and replaces its
                                    // error when the models differ, so a radio failing both is
                                    // reported only as inconsistent. A radio that passes keeps any
                                    // CanNotCreateJob error.
                                    if (!ServiceContainer.Instance.TemplateService.CloneCheck(rawTemplate,
                                            ModelConverter.ToServerModel(radio)))
                                    {
                                        exceptionData =
                                            CommonExceptionDataFactory.Create(
                                                CommonErrorCode.ModelInTemplateAndRadioIsInconsistent,
                                                radio.SerialNumber);
                                    }
                                }
                                catch (Exception)
                                {
                                    exceptionData = CommonExceptionDataFactory.Create(
                                        CommonErrorCode.ModelInTemplateAndRadioIsInconsistent,
                                        radio.SerialNumber);
                                }

                                // Radios with errors are still added to the summaries and
                                // validation list; the error travels to the server on the summary.
                                radioSummary.ExceptionData = exceptionData;
                
                                radios.Add(radioSummary);
                                Radio radioEntity = ModelConverter.ToServerModel(radio);
                                list.Add(this.CreateValidateSet(radioEntity));
                            }
                        }
                    }

                    var templateSummary = new EntitySummary()
                    { Uuid = rawTemplate.Uuid, Name = rawTemplate.Name };
                    TemplateSummary newTemplate = ServerAccessor.GetInstance().SelectLanguagePacksForPCR(this.JobContainerGuid, templateSummary,
                        this.selectedLanguagePackList.Select(p => p.Uuid).ToList(), radios, list);
                    if (newTemplate != null)
                    {
                        // The same UUID means the server updated the template in place. A
                        // different UUID means it created a new template: the original is
                        // refreshed in the view if it still exists, and the new one is added.
                        if (templateSummary.Uuid == newTemplate.Uuid)
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(
                                new List<TemplateBase>() { ModelConverter.ToUiModel(newTemplate) });
                        }
                        else
                        {
                            var oldTemplate = ServerAccessor.GetInstance().GetTemplateSummary(templateSummary.Uuid);
                            if (oldTemplate != null)
                            {
                                ViewCacheNotifier.NotifyViewCacheUpdateItems(
                                    new List<TemplateBase>() { ModelConverter.ToUiModel(oldTemplate) });
                            }
    
                            ViewCacheNotifier.NotifyViewCacheAddItems(
                                new List<TemplateBase>() { ModelConverter.ToUiModel(newTemplate) });
                        }
                    }
                }
                catch (Pritatro.Common.CustomException.CommonException ex)
                {
                    this.CreateFailJob(ex, selectedItem.Key.Name);
                }

                // Counted for failed templates too, so progress reaches the number of templates
                // unless the batch is cancelled.
                processed++;
                this.ReportProgress(processed);
            }
        }

        /// <summary>
        /// Builds the radio's validation set and adds its last job and its current and working
        /// codeplugs, each only when the corresponding reference is present, so the server can
        /// check that none of them changed.
        /// </summary>
        private ValidateEntitySet CreateValidateSet(Radio emRadio)
        {
            ValidateEntitySet item = Utility.GetValidateSet(emRadio);

            if (emRadio.LastJob != null)
            {
                Utility.AppendValidatedField(item.ValidateEntityList, emRadio.LastJob);
            }

            if (emRadio.CurrentCodeplugUuid != null)
            {
                Utility.AppendValidatedField(item.ValidateEntityList, emRadio.CurrentCodeplug);
            }

            if (emRadio.WorkingCodeplugUuid != null)
            {
                Utility.AppendValidatedField(item.ValidateEntityList, emRadio.WorkingCodeplug);
            }

            return item;
        }
    }
}
