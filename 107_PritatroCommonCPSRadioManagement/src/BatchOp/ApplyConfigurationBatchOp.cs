/*
 * Applies one saved configuration to a list of radios as a batch job, then optionally deletes a
 * legacy configuration. OnDoWork reads the configuration summary from the server once, then takes
 * each radio through a chain of checks: summary present, radio found, APX band data readable on
 * Radius, and the template precheck. Any failed check records an error BatchOperationJob under
 * JobContainerGuid and moves on to the next radio. Radios that pass go to
 * ConfigurationService.ApplyConfiguration, and the view caches are told about the changed radio
 * and configurations. Each stage is timed by a sub-measurer that is disposed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// The radios are the selected items, and progress is reported as a running count of radios
    /// that reached the apply step.
    /// </summary>
    public class ApplyConfigurationBatchOp : AbstractBatchOp<RadioBase>
    {
        #region Construction

        /// <summary>
        /// SelectedItems and TargetDevices reference the same radio list. When legacyConfiguration
        /// is given, it is deleted after all radios are processed.
        /// </summary>
        public ApplyConfigurationBatchOp(IList<RadioBase> radios, Configuration selConfiguration, Configuration legacyConfiguration = null) : base(null)
        {
            LegacyConfiguration = legacyConfiguration;
            SelectedConfiguration = selConfiguration;
            SelectedItems = radios;
            TargetDevices = radios;
        }

        #endregion Construction

        #region Support

        /// <summary>
        /// Runs the job synchronously on the caller's thread with null event args. The job
        /// container is added first, ahead of OnDoWork, whose error jobs and server calls all carry
        /// JobContainerGuid.
        /// </summary>
        public void DoWork()
        {
            AddBatchJobContainer();
            OnDoWork(null);
        }

        #endregion Support

        #region Properties

        /// <summary>
        /// Same list as SelectedItems, and it is the list the loop in OnDoWork walks.
        /// </summary>
        private IList<RadioBase> TargetDevices { get; }

        private Configuration SelectedConfiguration { get; }

        /// <summary>
        /// Null unless the constructor was given a configuration to delete after the apply loop.
        /// </summary>
        private Configuration LegacyConfiguration { get; }

        #endregion Properties

        #region Override members

        public override JobType Type
        {
            get
            {
                return JobType.ApplyConfiguration;
            }
        }

        public override string JobName
        {
            get { return Resources.ApplyConfigurationJobName; }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            // Counts radios that reached the apply step and is passed to ReportProgress after each
            // one.
            int opCount = 0;
            // 1. get selected configuration
            // note: when applying configuration, keep the selected configuration's sets option
            // don't use cache
            ConfigurationViewSummary selConfigSummary;
            var subMeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Get Configuration"));
            try
            {
                // Reads from the server rather than a view cache so the summary reflects the
                // configuration's current sets. SelectedConfiguration.ID must have a value or
                // .Value throws.
                selConfigSummary = ServerAccessor.GetInstance().GetConfigurationSummaryById(SelectedConfiguration.ID.Value);
            }
            finally
            {
                if (subMeasurer != null)
                {
                    subMeasurer.Dispose();
                }
            }
            // A null summary makes every radio fail below with
            // SelectedConfigurationOriginalBandMismatch, and each radio still gets its own error
            // job.
            bool isOriginalBandMatch = selConfigSummary != null;

            foreach (RadioBase radio in TargetDevices)
            {
                using (var oneDeviceMeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, null).AddOrUpdateParameter("Serial Number", radio.SerialNumber)))
                {
                    // Cancellation returns from OnDoWork entirely, which also skips the legacy
                    // configuration deletion after the loop.
                    if (CancellationPending)
                    {
                        return;
                    }

                    // 2. check original band matching
                    var deviceService = ServiceContainer.Instance.TemplateService;
                    // This early exit and the ones before the apply try block use continue before
                    // opCount is incremented, so radios rejected here are recorded as error jobs
                    // but not counted in ReportProgress.
                    if (!isOriginalBandMatch)
                    {
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Error,
                            ErrorCode = (int)CommonErrorCode.SelectedConfigurationOriginalBandMismatch,
                            JobDescription = radio.SerialNumber,
                            Parameters = string.Empty,
                            JobContainerUuid = this.JobContainerGuid
                        };

                        deviceService.AddBatchOperationJob(job);
                        continue;
                    }

                    Radio targetRadio;

                    subMeasurer = oneDeviceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Get Radio"));
                    try
                    {
                        // 3. get the whole radio
                        targetRadio = ServerAccessor.GetInstance().GetRadioByDeviceUuid(radio.ID.Value, false);
                    }
                    finally
                    {
                        if (subMeasurer != null)
                        {
                            subMeasurer.Dispose();
                        }
                    }

                    // A null result from GetRadioByDeviceUuid is recorded as RadioNotExist and the
                    // radio is skipped.
                    if (targetRadio == null)
                    {
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Error,
                            ErrorCode = (int)CommonErrorCode.RadioNotExist,
                            JobDescription = radio.SerialNumber,
                            Parameters = string.Empty,
                            JobContainerUuid = this.JobContainerGuid
                        };

                        deviceService.AddBatchOperationJob(job);
                        continue;
                    }

                    // 3.1 for APX: read the original band data attached in config and that of radio,
                    // a failure to read it is reported as a PCI mismatch
                    if (isOriginalBandMatch && RuntimeInfo.PACIdentifier == PACIdentifier.Radius)
                    {
                        // On Radius, several values must all be readable: the APX summary, both
                        // version strings with their first character dropped, the working
                        // codeplug's product model and both PCI option lists. Any exception here
                        // records OriginalPCIIsNotMatch and skips the radio. Examples are a failed
                        // cast leaving a null, an empty version string making Substring(1) throw,
                        // or an option string that cannot be deserialized.
                        subMeasurer = oneDeviceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Check band mismatch"));
                        try
                        {
                            var originalConfigSummary = selConfigSummary as APXConfigurationViewSummary;
                            string originalConfigProductModel = originalConfigSummary.OriginalModelNumber;

                            // Drops the leading character, so a version such as "R01.02" becomes
                            // "01.02".
                            string configOriginalCPVersion = originalConfigSummary.OrginalCPVersion.Substring(1);
                            string radioCPVersion = radio.CodeplugVersion.Substring(1);

                            string radioProductModel = (targetRadio.WorkingCodeplug as APXCodeplug).RadInfoLabtoolProductModelIdentifier_A37178.Value.ToString();

                            // 3. option with pci in config
                            HOption[] configOptionWithPCI =
                                    (Serializer.Deserialize_FromXMLZipString(originalConfigSummary.Original_OptionsWithPCI, typeof(List<HOption>)) as List<HOption>).ToArray();

                            // 4. option with pci values in radio
                            HOption[] radioOptionsWithPCIValue =
                                    (RadioFeatureOperationFactory.GetInstance() as IConfigOperation).GetRadioOptionWithPCI(
                                            new KeyValuePair<Radio, Codeplug>(targetRadio, targetRadio.WorkingCodeplug)).ToArray();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Failed to read configuration data", ex);
                            BatchOperationJob job = new BatchOperationJob()
                            {
                                JobStatus = JobStatus.Error,
                                ErrorCode = (int)CommonErrorCode.OriginalPCIIsNotMatch,
                                JobDescription = radio.SerialNumber,
                                Parameters = string.Empty,
                                JobContainerUuid = this.JobContainerGuid
                            };

                            deviceService.AddBatchOperationJob(job);
                            continue;
                        }
                        finally
                        {
                            if (subMeasurer != null)
                            {
                                subMeasurer.Dispose();
                            }
                        }
                    }

                    // 5. pre-check.
                    // Some features of radio and selected template may be not compatible
                    // So at first, we will check the compatibility
                    // if all compatible, we can apply it
                    string error;
                    // Compatibility precheck between the full server radio and its UI model. A
                    // false result is recorded as SelectTemplateFailed and carries the provider's
                    // error text.
                    bool providerCheckSuccess = deviceService.PrecheckForSelectTemplate(targetRadio, radio, out error);

                    if (!providerCheckSuccess)
                    {
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Error,
                            ErrorCode = (int)CommonErrorCode.SelectTemplateFailed,
                            ErrorMessage = error,
                            JobDescription = radio.SerialNumber,
                            Parameters = string.Empty,
                            JobContainerUuid = this.JobContainerGuid
                        };

                        deviceService.AddBatchOperationJob(job);
                        continue;
                    }

                    try
                    {
                        // decide if to update view
                        Guid oldConfigID = Guid.Empty;

                        // Remembers the radio's current configuration so its summary can be
                        // refreshed in the view after the apply. Reapplying the same configuration
                        // throws TargetConfigurationIsSelectedConfiguration before
                        // ApplyConfiguration is called.
                        if (targetRadio.WorkingCodeplug?.ConfigurationUuid != null)
                        {
                            oldConfigID = targetRadio.WorkingCodeplug.ConfigurationUuid.Value;
                            if (oldConfigID == SelectedConfiguration.ID.Value)
                            {
                                throw new LegacyCommonException(CommonErrorCode.TargetConfigurationIsSelectedConfiguration);
                            }
                        }

                        // These flags are passed to ApplyConfiguration and also decide which view
                        // notifications are sent below.
                        bool needUpdateConfigurationView = ViewCacheNotifier.CheckViewCacheListsTypeMatch(typeof(Configuration));
                        bool needUpdateRadioView = ViewCacheNotifier.CheckViewCacheListsTypeMatch(typeof(RadioBase));

                        subMeasurer = oneDeviceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Apply Configuration"));
                        // Key holds the updated radio summary and Value the applied configuration
                        // summary. Either may be null, and a null one is not pushed to the view.
                        KeyValuePair<RadioSummaryDTO, ConfigurationViewSummary> applyResult;
                        try
                        {
                            // 6. apply changes!
                            applyResult = ServiceContainer.Instance.ConfigurationService.ApplyConfiguration(this.JobContainerGuid, this.SelectedConfiguration.ToEntity(), targetRadio, needUpdateConfigurationView, needUpdateRadioView);
                        }
                        finally
                        {
                            if (subMeasurer != null)
                            {
                                subMeasurer.Dispose();
                            }
                        }

                        subMeasurer = oneDeviceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Notify View"));
                        try
                        {
                            // 7. view update
                            if (oldConfigID != Guid.Empty && needUpdateConfigurationView)
                            {
                                // The configuration the radio used before is re-read from the
                                // server so the view shows its state after the radio moved off it.
                                var oldConfigUpdated = ServerAccessor.GetInstance().GetConfigurationSummaryById(oldConfigID);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems<Configuration>(new List<Configuration>() { ModelConverter.ToUiModel(oldConfigUpdated) });
                            }

                            if (applyResult.Key != null && needUpdateRadioView)
                            {
                                var radioUpdated = ModelConverter.ToUiModel(applyResult.Key);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems<RadioBase>(new List<RadioBase>() { radioUpdated });
                            }

                            if (applyResult.Value != null && needUpdateConfigurationView)
                            {
                                var configUpdated = ModelConverter.ToUiModel(applyResult.Value);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems<Configuration>(new List<Configuration>() { configUpdated });
                            }
                        }
                        finally
                        {
                            if (subMeasurer != null)
                            {
                                subMeasurer.Dispose();
                            }
                        }
                    }
                    catch (CommonException ex)
                    {
                        // Only CommonException is caught here, and any other exception ends the
                        // whole batch, including the legacy deletion.
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Error,
                            ErrorCode = ex.ErrorCode,
                            ErrorMessage = ex.Message,
                            JobContainerUuid = this.JobContainerGuid,
                            JobDescription = radio.SerialNumber
                        };

                        if (ex.CommonExceptionData != null)
                        {
                            job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                        }
                        // Falls back to RadioService when TemplateService is null.
                        if (deviceService != null)
                        {
                            deviceService.AddBatchOperationJob(job);
                        }
                        else
                        {
                            ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
                        }
                    }

                    // A radio reaches this point whether the apply succeeded or raised a
                    // CommonException, and both outcomes advance progress.
                    opCount++;
                    ReportProgress(opCount);
                }
            }

            // if user apply configuration successfully, then delete config.
            if (LegacyConfiguration != null)
            {
                // Runs once after the loop however many radios failed. It is skipped only when
                // cancellation or an uncaught exception left OnDoWork early.
                try
                {
                    // The legacy configuration's shareable set names are gathered first and passed
                    // to DeleteConfiguration with the entity.
                    List<string> shareableSetferences = ConfigEditorService.GetShareableSets(LegacyConfiguration);
                    subMeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Delete Configuration"));
                    bool deleteResult;
                    try
                    {
                        deleteResult = ServiceContainer.Instance.ConfigurationService.DeleteConfiguration(LegacyConfiguration.ToEntity(), shareableSetferences);
                    }
                    finally
                    {
                        if (subMeasurer != null)
                        {
                            subMeasurer.Dispose();
                        }
                    }

                    // The view cache drops the legacy configuration only when the server reports
                    // the delete succeeded.
                    if (deleteResult)
                    {
                        // notify view
                        List<Guid> deletIDList = new List<Guid>() { LegacyConfiguration.ID.Value };
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<Configuration>(deletIDList);
                    }
                }
                catch (CommonException ex)
                {
                    // A failed delete is only logged and is not recorded as a batch job.
                    Logger.Log("Method:DeleteConfiguration", ex);
                }
            }
        }

        #endregion Override members
    }
}
