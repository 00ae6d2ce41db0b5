/*
 * Upgrades firmware on radios grouped by template. The constructor flattens the template–radio
 * pairs into the radio list used for progress and failure reporting. OnDoWork loads the chosen
 * firmware package once and checks it against the local copy. Then, for each selected template, it
 * loads the server template, builds an upgraded template through the template service, and
 * upgrades each radio paired with that template. Failures become one failure job per affected
 * radio instead of stopping the run, successes are pushed to the view cache, and an upgraded
 * template that no radio ended up using is deleted again.
 */
#region Using Directives
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using System;
using RFFirmware = Pritatro.CommonCPS.RadioManagement.UIModels.Firmware;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.ObjectModel;
using System.Linq;
#endregion

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class PCRUpgradeFirmwareBatchOpForTemplate : AbstractBatchOp<RadioBase>
    {
        #region System Method

        /// <summary>
        /// Passes null to the base and sets SelectedItems itself from the pairs; a pair with a null
        /// radio still adds a null entry here, though the per-template loop skips such pairs.
        /// </summary>
        public PCRUpgradeFirmwareBatchOpForTemplate(RFFirmware selectedFirmware, ObservableCollection<TemplateRadioPair> templateRadioPairs, ObservableCollection<TemplateBase> templateList)
            : base(null)
        {
            // The pairs and templates are copied with ToList, so later changes to the observable
            // collections do not affect a run already built.
            TemplateRadioPairs = templateRadioPairs.ToList();
            AllSelectRadios = new List<RadioBase>();

            foreach (var item in templateRadioPairs)
            {
                AllSelectRadios.Add(item.Radio);
            }
             
            SelectedItems = AllSelectRadios;
            Firmware = selectedFirmware;
            AllSelectedTemplates = templateList.ToList();
        }
        #region property

        /// <summary>
        /// Property BatchOpType
        /// </summary>
        public override JobType Type
        {
            get { return JobType.PCRUpgradeFirmware; }
        }

        /// <summary>
        /// Override SubJobName
        /// </summary>
        public override string JobName
        {
            get { return Resources.General_UpgradeFirmware; }
        }
        #endregion
        #endregion
        #region Private Property
        private RFFirmware Firmware { get; set; }
        private List<RadioBase> AllSelectRadios { get; set; }

        private List<TemplateBase> AllSelectedTemplates { get; set; }
        private List<TemplateRadioPair> TemplateRadioPairs { get; set; }

        #endregion
        #region private methods
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            IPcrTemplateService service = ServiceContainer.Instance.TemplateService as IPcrTemplateService;
            PCRFirmwareCodeplugPairGroup firmware = null;
            // Returns without reporting anything when cancellation is already pending;
            // cancellation is checked again only between templates, not between radios.
            if (CancellationPending)
            {
                return;
            }
            int progress = 0;
            try
            {
                // The package is fetched by the firmware's Uuid and must be a
                // PCRFirmwareCodeplugPairGroup; any other type yields null from the cast and is
                // treated as missing.
                firmware = ServerAccessor.GetInstance(true).GetPackage(Firmware.Uuid) as PCRFirmwareCodeplugPairGroup;

                if (firmware == null)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC_Firmware_NotExist");
                    throw new LegacyCommonException(CommonErrorCode.ErrorCodeFirmwareNotExist);
                }
                // A timestamp mismatch between the server package and the one the UI selected
                // means the local view is stale, so the whole run fails instead of upgrading with
                // a different package.
                if (!Utility.CompareTimeStamp(firmware.Timestamp, Firmware.Timestamp))
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC_Local_Data_Outof_Date");
                    throw new LegacyCommonException(CommonErrorCode.ErrorCodeLocalDataOutOfDate);
                }
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                // Only CommonException is caught here; a failed firmware check marks every
                // selected radio as failed, with one failure job and one progress step each, and
                // no template is processed.
                string[] parameters = null;
                if (ex.CommonExceptionData != null)
                {
                    parameters = ex.CommonExceptionData.Paramters;
                }
                foreach (var item in this.SelectedItems)
                {
                    BatchOperationJob result = BatchOpUtility.CreateFailureJob(JobContainerGuid, item.SerialNumber, ex, parameters);
                    service.AddBatchOperationJob(result);
					
                    progress++;
                    ReportProgress(progress);
                }
                return;
            }

            // Each template is handled independently: a failure loading or converting one template
            // fails only its own radios and moves on to the next.
            foreach (var template in AllSelectedTemplates)
            {
                // Collects the radios upgraded successfully under this template; the Uuid added is
                // the radio's, taken from the returned summary.
                List<Guid> updatedTemplateIds = new List<Guid>();
                // Progress restarts at zero for every template, so the reported value counts
                // radios within the current template only.
                int templateProgress = 0;
                if (CancellationPending)
                {
                    return;
                }
                List<RadioBase> referenceRadios = new List<RadioBase>();
                // Radios are matched to the template by TemplateID; pairs without a radio are
                // skipped.
                TemplateRadioPairs.Where(item => item.Template.TemplateID == template.TemplateID)
                    .ToList().ForEach(t =>
                    {
                        if (t.Radio != null)
                        {
                            referenceRadios.Add(t.Radio);
                        }
                    });
                MatrixTemplate updateTemplate = null;
                MatrixTemplate oldTemplate = null;
                TemplateSummary oldTemplateSummary = null;
                try
                {
                    // The template is reloaded from the server and its timestamp compared with the
                    // UI copy, so a template edited elsewhere since it was listed is rejected.
                    oldTemplate = ServerAccessor.GetInstance(true).GetTemplate(template.TemplateID, true) as MatrixTemplate;

                    if (oldTemplate == null)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC_TemplateNotExist");
                        throw new LegacyCommonException(CommonErrorCode.ErrorCodeTemplateNotExist);
                    }
                    if (!Utility.CompareTimeStamp(template.TimeStamp, oldTemplate.Timestamp))
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC_Local_Data_Outof_Date");
                        LegacyCommonException rmException = new LegacyCommonException(CommonErrorCode.ErrorCodeLocalDataOutOfDate);
                        throw rmException;
                    }

                    // Produces the upgraded template for this firmware through the out parameter;
                    // every radio of this template is upgraded against this single result.
                    service.GetSyncDataForUpgrade(oldTemplate, firmware, out updateTemplate);
                }
                catch (Exception ex)
                {
					// Unlike the other handlers, this one catches every exception, wrapping
					// anything that is not a CommonException as UnknownError so a failure job can
					// still be built.
					CommonException commonException = null;
                    if (ex is CommonException)
                    {
                        commonException = ex as CommonException;
                    }
                    else
                    {
                        commonException = new LegacyCommonException(CommonErrorCode.UnknownError, ex);
                    }

                    string[] parameters = null;
                    if (commonException.CommonExceptionData != null)
                    {
                        parameters = commonException.CommonExceptionData.Paramters;
                    }
                    foreach (var item in referenceRadios)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Error(commonException, commonException.ErrorId);
                        BatchOperationJob result = BatchOpUtility.CreateFailureJob(JobContainerGuid, item.SerialNumber, commonException, parameters);
                        service.AddBatchOperationJob(result);
                        

                        templateProgress++;
                        ReportProgress(templateProgress);
                    }
                    // Skips the radio loop and the delete check below for this template.
                    continue;
                }
                foreach (var item in referenceRadios)
                {
                    try
                    {
                        // Each radio is reloaded by device Uuid and its timestamp checked against
                        // the one the UI holds, so a radio changed since it was listed fails alone
                        // without affecting the rest.
                        MatrixRadio radioToUpgrade = ServerAccessor.GetInstance(true).GetRadioByDeviceUuid(item.DeviceUuid, true) as MatrixRadio;
                        if (radioToUpgrade == null)
                        {
                            LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC_RadioNotExist");
                            throw new LegacyCommonException(CommonErrorCode.ErrorCodeRadioNotExist);
                        }
                        if (!Utility.CompareTimeStamp(radioToUpgrade.Timestamp, item.RadioTimestamp))
                        {
                            LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC_Local_Data_Outof_Date");
                            LegacyCommonException rmException = new LegacyCommonException(CommonErrorCode.ErrorCodeLocalDataOutOfDate);
                            throw rmException;
                        }

                        // A null result counts as progress but neither refreshes the view nor
                        // records the radio as updated.
                        RadioSummaryDTO result = service.UpgradePCRRadioBatch(JobContainerGuid, firmware, radioToUpgrade, updateTemplate);
                        if (result != null)
                        {
                            RadioBase newRadio = ModelConverter.ToUiModel(result, true, false);
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>() { newRadio });
                            updatedTemplateIds.Add(result.Uuid);
                            // The first success under this template adds the summary of the
                            // template the radio now references to the view cache; later successes
                            // refresh that entry instead of adding it again.
                            if (oldTemplateSummary == null)
                            {
                                oldTemplateSummary = ServerAccessor.GetInstance(true).GetTemplateSummary(result.TemplateUuid.Value);
                                TemplateBase newTemplate = ModelConverter.ToUiModel(oldTemplateSummary, true);
                                ViewCacheNotifier.NotifyViewCacheAddItems(new List<TemplateBase>() { newTemplate });
                            }
                            else
                            {
                                oldTemplateSummary = ServerAccessor.GetInstance(true).GetTemplateSummary(result.TemplateUuid.Value);
                                TemplateBase newTemplate = ModelConverter.ToUiModel(oldTemplateSummary, true);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<TemplateBase>() { newTemplate });
                            }
                            // The template the run started from is refreshed in the view too; when
                            // the server returns no summary for it, it is left as is.
                            TemplateSummary oldUiTemplate = ServerAccessor.GetInstance(true).GetTemplateSummary(template.TemplateID);
                            if (oldUiTemplate != null)
                            {
                                 TemplateBase oldUpdatedTemplate = ModelConverter.ToUiModel(oldUiTemplate, true);
                                 ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<TemplateBase>() { oldUpdatedTemplate });                           
                            }
                        }
                    }
                    catch (Pritatro.Common.CustomException.CommonException ex)
                    {
						// A CommonException from one radio records a failure job for that radio,
						// logs it and continues with the next; other exception types are not
						// caught here.
						string[] parameters = null;
                        if (ex.CommonExceptionData != null)
                        {
                            parameters = ex.CommonExceptionData.Paramters;
                        }
                        
                        BatchOperationJob result = BatchOpUtility.CreateFailureJob(JobContainerGuid, item.SerialNumber, ex, parameters);
                        service.AddBatchOperationJob(result);
                        
                        templateProgress++;
                        ReportProgress(templateProgress);
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, ex.ErrorId);
                        continue;
                    }
                    // Both a successful upgrade and a null result advance progress by one here.
                    templateProgress++;
                    ReportProgress(templateProgress);
                }
                // When no radio ended up on the upgraded template, including when the template had
                // no paired radios, it is handed to TryDeleteTemplate by its Uuid.
                if (!updatedTemplateIds.Any())
                {
                    ServiceContainer.Instance.TemplateService.TryDeleteTemplate(updateTemplate.Uuid);
                }
            }
        }
        #endregion
    }
}
