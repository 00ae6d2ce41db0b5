/*
 * Deletes a list of templates one at a time as a background job, using the shared template
 * service. Each successful delete removes the template's ID from the view cache. A CommonException
 * on one template is logged as a failed batch-operation entry under this job's container GUID, and
 * the loop moves on to the next template. Progress is reported after every template, whether it
 * succeeded or failed, and a pending cancel stops the job before the next template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Pritatro.Common.CustomException;

using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

using Pritatro.CommonCPS.Server.EntityModel;

using ResourcesRepository =  Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using Common = Pritatro.CommonCPS.Server.CommonDBConstants;
    public class DeleteTemplateBatchOp:AbstractBatchOp<TemplateBase>
    {

        public DeleteTemplateBatchOp(IList<TemplateBase> selTemplates)
            : base(null)
        {
            SelectedItems = selTemplates;
        }

        /// <summary>
        /// OnDoWork enumerates SelectedItems, so it must hold the templates by the time this job
        /// runs.
        /// </summary>
        public DeleteTemplateBatchOp()
            : base(null)
        {
        }

        #region Properties
        public override Common.JobType Type
        {
            get
            {
                return Common.JobType.DeleteTemplate;
            }
        }

        public override string JobName
        {
            get 
            { 
                return ResourcesRepository.Delete_Template; 
            }
        }

        public override bool IsSafe
        {
            get 
            { 
                return true; 
            }
        }
        #endregion

        #region OnDoWork
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            ITemplateService ts = ServiceContainer.Instance.TemplateService;
            int index = 0;
            // Other exception types are not caught inside the loop, so they end the job at the
            // template that raised them.
            foreach (TemplateBase entity in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }
                try
                {
                    // Only a true result updates the view cache; a false result is neither cached
                    // nor logged.
                    if (ts.DeleteTemplate(JobContainerGuid, entity))
                    {
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<TemplateBase>(new List<Guid> { entity.TemplateID });
                    }
                }
                catch (CommonException exp)
                {
                    // The failed entry is labelled with the template's name and written through
                    // the same template service that attempted the delete.
                    BatchOperationJob batchOperationJob = new BatchOperationJob();
                    batchOperationJob.JobStatus = Common.JobStatus.Failed;
                    batchOperationJob.ErrorCode = exp.ErrorCode;
                    batchOperationJob.ErrorMessage = exp.Message;
                    batchOperationJob.JobDescription = entity.Name;
                    if (exp.CommonExceptionData != null)
                    {
                        batchOperationJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(exp.CommonExceptionData.Paramters);
                    }
                    batchOperationJob.JobContainerUuid = JobContainerGuid;
                    ts.AddBatchOperationJob(batchOperationJob);
                }
                // This counts failed deletes too, so an uncancelled run reports progress up to the
                // full number of templates.
                index++;
                ReportProgress(index);
            }
        }
        #endregion
    }
}
