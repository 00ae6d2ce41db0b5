/*
 * Deletes the selected job containers one at a time through the server and carries on with the
 * rest when one fails. Any CommonException is recorded as an error BatchOperationJob in this job's
 * own container. Progress counts every container attempted, failed or not, and cancellation
 * returns before the next one.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteJobContainerBatchOp : AbstractBatchOp<JobContainer>
    {
        public DeleteJobContainerBatchOp(List<JobContainer> jobContainerList) :base(null)
        {
            this.SelectedItems = jobContainerList;
        }

        #region Override members

        public override JobType Type
        {
            get { return JobType.DeleteJobContainer; }
        }

        public override string JobName
        {
            get { return Resources.JobType_DeleteJobContainer; }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            int opCount = 0;
            // Only CommonException is handled per container, and any other exception ends the
            // whole job.
            foreach (JobContainer jobContainer in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }

                // Failures are recorded through RadioService.
                var deviceService = ServiceContainer.Instance.RadioService;

                try
                {
                    // get read lock
                    var validFieldEntitySet = new ValidateEntitySet(jobContainer.ID.Value, ValidateFieldType.JobContainerStatus);
                    // The container's ID and timestamp are wrapped as a JobContainerStatus
                    // validation entry and sent with the delete call. ID must have a value or
                    // .Value throws.
                    validFieldEntitySet.ValidateEntityList.Add(new ValidatedField(jobContainer.ID.Value, ValidateFieldType.JobContainerStatus, jobContainer.TimeStamp));

                    // delete
                    ServerAccessor.GetInstance().DeleteJobContainer(this.JobContainerGuid, jobContainer.ID.Value, validFieldEntitySet, jobContainer.ContainerName);
                }
                catch (CommonException ex)
                {
                    BatchOperationJob job = new BatchOperationJob();
                    // The container name identifies the failed item in the error job.
                    job.JobDescription = jobContainer.ContainerName;
                    job.ErrorCode = ex.ErrorCode;
                    job.ErrorMessage = ex.Message;

                    if (ex.CommonExceptionData != null)
                    {
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }

                    job.JobStatus = JobStatus.Error;
                    job.JobContainerUuid = this.JobContainerGuid;
                    deviceService.AddBatchOperationJob(job);

                    opCount++;
                    ReportProgress(opCount);
                    continue;
                }

                opCount++;
                ReportProgress(opCount);
            }
        }

        #endregion Override members
    }
}
