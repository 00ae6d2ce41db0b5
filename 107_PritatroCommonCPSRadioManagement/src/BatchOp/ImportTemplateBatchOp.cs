/*
 * Imports template files into the server one path at a time as a background job. Each path is
 * checked for a non-blank file name and matched to an optional password by its file name without
 * extension. The file is then parsed by the template service and imported, and the view cache is
 * told about each imported template. A CommonException on one file is logged as a failed entry
 * under the job's container GUID and the loop continues. Progress is reported after every file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;

using Pritatro.Common.CustomException;

using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;

using CommonUtil = Pritatro.CommonCPS.Common.CommonUtility;
using ResourcesRepository = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using Common = Pritatro.CommonCPS.Server.CommonDBConstants;
    public class ImportTemplateBatchOp : AbstractBatchOp<String>
    {
        #region Constructor
        /// <summary>
        /// ReadPassWordDictionary may be null, in which case every file is parsed with a null
        /// password.
        /// </summary>
        public ImportTemplateBatchOp(IList<String> filePath, ObservableCollection<FilePassword> ReadPassWordDictionary)
            : base(null)
        {
            SelectedItems = filePath;
            this.ReadPassWordDictionary = ReadPassWordDictionary;
        }
        #endregion

        #region Properties
        public override Common.JobType Type
        {
            get
            {
                return Common.JobType.ImportTemplate;
            }
        }

        public override string JobName
        {
            get
            {
                return ResourcesRepository.ImportTemplatesJobName;
            }
        }

        public List<BatchOperationJob> JobList { get; set; }

        public ObservableCollection<FilePassword> ReadPassWordDictionary { get; set; }

        /// <summary>
        /// Holds the result of the latest ImportToServer call, so after the job it reflects the
        /// last file that reached that step.
        /// </summary>
        public TemplateSummary ImportedTemplate { get; set; }
        #endregion

        #region OnDoWork
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int index = 0;

            bool hasError = false;
            foreach (string filePath in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }

                if (hasError)
                {
                    return;
                }

                ITemplateService ts = ServiceContainer.Instance.TemplateService;
                Template parsedTemplate = null;
                string filePassword = null;

                try
                {
                    // Example: the path "/dir/ .tpl" gives the name " ", which trims to empty and
                    // throws InValidFile; it is then logged like any other failure.
                    if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(filePath).Trim()))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InValidFile);
                    }

                    if (ReadPassWordDictionary!=null)
                    {
                        // There is no break, so if several entries share the file name, the last
                        // one's password is used. Matching is exact and case-sensitive on the
                        // untrimmed name.
                        foreach (var item in ReadPassWordDictionary)
                        {
                            if (Path.GetFileNameWithoutExtension(filePath) == item.FileName)
                            {
                                filePassword = item.Password;
                            }
                        }
                    }

                    parsedTemplate = ts.ParseTemplateFile(filePath, filePassword, false);

                    ImportedTemplate = ts.ImportToServer(JobContainerGuid, filePath, parsedTemplate);
                
                    // A null import result skips the view cache update and is not logged as a
                    // failure.
                    if (ImportedTemplate != null)
                    {
                        ViewCacheNotifier.NotifyViewCacheAddItems(new List<TemplateBase> { ModelConverter.ToUiModel(ImportedTemplate, true) });
                    }
                }
                catch (CommonException exp)
                {
                    BatchOperationJob batchOperationJob = new BatchOperationJob();
                    // The entry is labelled with the file name, without its folder or extension.
                    batchOperationJob.JobDescription = Path.GetFileNameWithoutExtension(filePath);
                    batchOperationJob.ErrorCode = exp.ErrorCode;
                    batchOperationJob.ErrorMessage = exp.Message;
                    if (exp.CommonExceptionData != null)
                    {
                        batchOperationJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(exp.CommonExceptionData.Paramters);
                    }
                    batchOperationJob.JobStatus = Common.JobStatus.Failed;
                    batchOperationJob.JobContainerUuid = JobContainerGuid;
                    ts.AddBatchOperationJob(batchOperationJob);
                    index++;

                    ReportProgress(index);
                    // Skips the increment below, because this branch has already counted the file,
                    // so each file advances progress exactly once.
                    continue;
                }

                index++;
                ReportProgress(index);
            }
        }
        #endregion
    }
}
