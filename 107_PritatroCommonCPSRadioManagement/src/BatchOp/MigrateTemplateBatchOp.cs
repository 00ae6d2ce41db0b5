/*
 * Migrates database templates. For each template record it downloads the template's archive file,
 * parses it into a radio, and takes the radio's working codeplug template with the stored identity
 * restamped on it. It gathers apply information for each radio that references the template and
 * sends everything to the server's migrate call. Successful migrations add one applied entry per
 * referenced radio. Failures become failed BatchOperationJob entries. The downloaded file is
 * deleted in every case. After the loop finishes without cancellation, TemplateImportCompleteEvent
 * delivers the collected applied list.
 */
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class MigrateTemplateBatchOp : AbstractBatchOp<DBMigrationTemplateBasicInfo>
    {
        /// <summary>
        /// Raised once at the end of OnDoWork with the applied-template entries from successful
        /// migrations.
        /// </summary>
        public event EventHandler<ApplyTemplatesEventArgs> TemplateImportCompleteEvent;

        public class ApplyTemplatesEventArgs : EventArgs
        {
            public List<DBMigrationApplyTemplateBaseInfo> PerformedList { get; set; }
        }

        public MigrateTemplateBatchOp(IList<DBMigrationTemplateBasicInfo> templateInfoList) : base(null)
        {
            SelectedItems = templateInfoList;
            // The job is created hidden, and its progress is still reported through
            // ReportProgress.
            IsVisible = false;
        }

        public override JobType Type => JobType.ImportTemplate;

        public override string JobName => Resources.TemplateMigration;

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            List<DBMigrationApplyTemplateBaseInfo> applyTemplateList = new List<DBMigrationApplyTemplateBaseInfo>();
            int count = 0;
            foreach (var templateInfo in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }

                IDeviceService deviceService = ServiceContainer.Instance.RadioService;
                ITemplateService templateService = ServiceContainer.Instance.TemplateService;
                // Kept outside the try so the finally block can pass whatever path was reached to
                // DeleteFile.
                string filePath = string.Empty;
                try
                {
                    // The archive is first transferred by its UUID on the server and then
                    // downloaded to a local path. The order is kept here.
                    ServerAccessor.GetInstance().TransferArchiveFileById(templateInfo.ArchiveFileUuid);
                    filePath = MigrationOpUtility.Instance.DownloadArchiveFile(templateInfo.ArchiveFileUuid, null);

                    Dictionary<int, int> radioCpsApplicationIdMaps;
                    // Parsing yields the radio and an ID map, and only the radio's working
                    // codeplug template is used afterwards.
                    Radio radio = ServiceContainer.Instance.RadioService.ParseArchive(filePath, true, null, out radioCpsApplicationIdMaps);
                    Template template = radio.WorkingCodeplug.Template;

                    // The parsed template takes the migration record's UUID, name and archive file
                    // UUID, so the migrated template keeps the identity stored in the record.
                    template.Uuid = templateInfo.TemplateUuid;
                    template.Name = templateInfo.TemplateName;
                    template.TemplateBaseName = templateInfo.TemplateName;
                    template.FileUuid = templateInfo.ArchiveFileUuid;

                    List<RadioInfoForApplyTemplate> paramInfoList = new List<RadioInfoForApplyTemplate>();
                    // Each referencing radio is reloaded by UUID and turned into apply information
                    // for this template, giving one entry per referenced radio.
                    foreach (var phyRdInfo in templateInfo.ReferencedRadioList)
                    {
                        Radio phyRadio = ServerAccessor.GetInstance().GetRadioByDeviceUuid(phyRdInfo.RadioUuid, true);
                        RadioInfoForApplyTemplate paramInfo = templateService.GetRadioInfoForApplyTemplate(phyRadio, template);
                        paramInfoList.Add(paramInfo);
                    }

                    MigrateTemplateParameter parameter = new MigrateTemplateParameter(JobContainerGuid, template, radio, paramInfoList, template.Name);
                    var sTemplate = ServerAccessor.GetInstance().MigrateTemplate(parameter);
                    // Only a non-null result from the server adds applied entries, one for each
                    // referenced radio, copying its UUID, serial number and PBA flag.
                    if (sTemplate != null)
                    {
                        ///need to add applied template
                        applyTemplateList.AddRange(templateInfo.ReferencedRadioList.Select(radioInfo =>
                        {
                            return new DBMigrationApplyTemplateBaseInfo
                            {
                                RadioUuid = radioInfo.RadioUuid,
                                SerialNumber = radioInfo.SerialNumber,
                                TemplateName = templateInfo.TemplateName,
                                TemplateUuid = templateInfo.TemplateUuid,
                                HasPBA = radioInfo.HasPBA
                            };
                        }));
                    }
                }
                catch (CommonException ex)
                {
                    // The failure entry is described by the template name without its extension,
                    // plus the exception's code and message.
                    BatchOperationJob badJob = new BatchOperationJob()
                    {
                        JobDescription = Path.GetFileNameWithoutExtension(templateInfo.TemplateName),
                        ErrorCode = ex.ErrorCode,
                        ErrorMessage = ex.Message,
                        JobStatus = JobStatus.Fail,
                        JobContainerUuid = JobContainerGuid
                    };
                    if (ex.CommonExceptionData != null)
                    {
                        badJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }
                    deviceService.AddBatchOperationJob(badJob);
                    count++;
                    ReportProgress(count);
                    // Counts the failed template and skips the success count below. The finally
                    // block still deletes the downloaded file first.
                    continue;
                }
                finally
                {
                    MigrationOpUtility.Instance.DeleteFile(filePath);
                }
                // Reached only on success, so each template is counted once whether it succeeded
                // or failed.
                count++;
                ReportProgress(count);
            }

            // Not reached after cancellation, because the return inside the loop skips it. A
            // completed run raises it even when every template failed, with an empty list.
            TemplateImportCompleteEvent?.Invoke(this, new ApplyTemplatesEventArgs
            {
                PerformedList = applyTemplateList
            });
        }
    }
}
