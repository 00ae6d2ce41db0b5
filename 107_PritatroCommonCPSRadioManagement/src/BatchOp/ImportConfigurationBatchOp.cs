/*
 * Imports configuration files into the server as a batch job, one file path per selected item. For
 * each file, the name without path or extension becomes the configuration name, and
 * ConfigEditorService.ReadAchivedFile parses the file. The result is uploaded with
 * ConfigurationService.ImportConfiguration and added to the view cache. Each failing step raises
 * an exception with its own error code, and a CommonException is recorded as an error
 * BatchOperationJob named after the file before the loop continues. Every file, failed or not,
 * advances progress, and each file and step gets its own sub-measurer when Measurer is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportConfigurationBatchOp : AbstractBatchOp<string>
    {
        #region Construction
        /// <summary>
        /// setSuffix is passed unchanged to every file's import.
        /// </summary>
        public ImportConfigurationBatchOp(IList<string> fileList, string setSuffix = null) :base(null)
        {
            this.SelectedItems = fileList;
            _newSetSuffix = setSuffix;
        }

        #endregion Construction

        #region Other
        private readonly string _newSetSuffix;
        #endregion Other

        #region Override members

        public override JobType Type
        {
            get { return JobType.ImportConfiguration; }
        }

        public override string JobName
        {
            get { return Resources.RMC_Title_ImportConfiguration; }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            int opCount = 0;

            // SelectedItems is null when all files having inconsistent name
            if (SelectedItems == null)
            {
                // A null list ends the job with no progress reported.
                return;
            }

            foreach (var file in SelectedItems)
            {
                // Each file gets its own sub-measurer tagged with its path, and the step measurers
                // below hang off it.
                using (var oneConfigMeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Import, null).AddOrUpdateParameter("Configuration", file)))
                {
                    if (CancellationPending)
                    {
                        return;
                    }

                    // Error jobs for this file are recorded through RadioService.
                    IService service = ServiceContainer.Instance.RadioService;
                    // Declared outside the try so the error job can name the file. It stays empty
                    // if extracting the name throws.
                    string configName = string.Empty;
                    try
                    {
                        var trimName = string.Empty;
                        try
                        {
                            // remove the extension name and path for just config name.
                            configName = Path.GetFileNameWithoutExtension(file);
                            // A path such as "dir/Fleet A.xml" gives "Fleet A", which is used as
                            // the error job description and as the name passed to
                            // ImportConfiguration.
                            trimName = configName;
                        }
                        catch (Exception ex)
                        {
                            // Any failure getting the name, such as a path the platform rejects,
                            // is reported as ImportFileFormatNotSupport.
                            throw new LegacyCommonException(CommonErrorCode.ImportFileFormatNotSupport, ex);
                        }

                        Configuration configFromFile;
                        var subMeasurer = oneConfigMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Import, "Read file"));
                        try
                        {
                            // read the whole config file do necessary verification and conversion
                            configFromFile = ConfigEditorService.ReadAchivedFile(file);
                        }
                        catch (CommonException)
                        {
                            // A CommonException from the reader keeps its own code, and any other
                            // exception is wrapped as ImportConfigurationPasrseError.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            throw new LegacyCommonException(CommonErrorCode.ImportConfigurationPasrseError, ex);
                        }
                        finally
                        {
                            if (subMeasurer != null)
                            {
                                subMeasurer.Dispose();
                            }
                        }

                        // A null result without an exception means the reader did not recognize
                        // the file's content.
                        if (configFromFile == null)
                        {
                            throw new LegacyCommonException(CommonErrorCode.FileLackingInformationAndNotRecognized);
                        }

                        // No sync data is supplied for file imports, so null is passed to
                        // ImportConfiguration.
                        SyncData radioSyncInfo = null;

                        subMeasurer = oneConfigMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Import, "Upload Configuration to server"));
                        ConfigurationViewSummary appliedConfigSummaryEntity;
                        try
                        {
                            appliedConfigSummaryEntity = ServiceContainer.Instance.ConfigurationService.ImportConfiguration(this.JobContainerGuid, configFromFile, radioSyncInfo, trimName, _newSetSuffix);
                        }
                        finally
                        {
                            if (subMeasurer != null)
                            {
                                subMeasurer.Dispose();
                            }
                        }

                        // notify view change
                        if (appliedConfigSummaryEntity != null)
                        {
                            subMeasurer = oneConfigMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Import, "Notify View"));
                            try
                            {
                                ViewCacheNotifier.NotifyViewCacheAddItems<UIModels.Configuration>(new List<UIModels.Configuration>() { ModelConverter.ToUiModel(appliedConfigSummaryEntity) });
                            }
                            finally
                            {
                                if (subMeasurer != null)
                                {
                                    subMeasurer.Dispose();
                                }
                            }
                        }
                    }
                    catch (CommonException ex)
                    {
                        // write to detail error job if necessary.
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            ErrorCode = ex.ErrorCode,
                            ErrorMessage = ex.Message,
                            JobDescription = configName,
                            JobStatus = JobStatus.Error,
                            JobContainerUuid = this.JobContainerGuid
                        };

                        if (ex.CommonExceptionData != null)
                        {
                            job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                        }
                        service.AddBatchOperationJob(job);

                        // A failed file still advances progress, so the count covers every file
                        // attempted.
                        opCount++;
                        ReportProgress(opCount);
                        continue;
                    }

                    opCount++;
                    ReportProgress(opCount);
                }
            }
        }

        #endregion Override members
    }
}
