/*
 * Deletes each selected query through the query service, one at a time, and tells the view cache
 * to drop the item when the service reports success. If the service throws a CommonException for
 * one query, a failed BatchOperationJob is recorded under this batch's JobContainerGuid and the
 * loop moves on to the next query. Progress is a running count of processed queries, reported
 * after each query whether it succeeded or failed.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using QueryUIModel = Pritatro.CommonCPS.RadioManagement.UIModels.Query;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using CommonUtility = Pritatro.CommonCPS.Common.CommonUtility;
    public class DeleteQueryBatchOp : AbstractBatchOp<Pritatro.CommonCPS.RadioManagement.UIModels.Query>
    {
        public override JobType Type
        {
            get { return JobType.DeleteQuery; }
        }

        public override string JobName
        {
            get { return Resources.DeleteQueriesJobName; }
        }

        /// <summary>
        /// The base is given null, and the caller's list becomes SelectedItems, which OnDoWork
        /// iterates in order.
        /// </summary>
        public DeleteQueryBatchOp(IList<Pritatro.CommonCPS.RadioManagement.UIModels.Query> queries)
            : base(null)
        {
            this.SelectedItems = queries;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;
            bool hasEvent = false;

            foreach (Pritatro.CommonCPS.RadioManagement.UIModels.Query query in SelectedItems)
            {
                //Cancel
                if (CancellationPending)
                {
                    // Cancellation is checked only between queries, so queries not yet reached are
                    // neither deleted nor recorded as jobs.
                    return;
                }

                if (hasEvent)
                {
                    return;
                }

                var queryService = ServiceContainer.Instance.QueryService;

                try
                {
                    // If DeleteQuery returns false, the cache is left untouched but the query
                    // still counts toward progress; query.ID must have a value here.
                    if (queryService.DeleteQuery(this.JobContainerGuid, query.ToServerModel()))
                    {
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<QueryUIModel>(new List<Guid> { query.ID.Value });
                    }
                }
                catch(Pritatro.Common.CustomException.CommonException ce)
                {
                    // The query name is the job description, so a failed entry can be matched to
                    // its query.
                    var job = new BatchOperationJob
                    {
                        JobDescription = query.Name,
                        ErrorCode = ce.ErrorCode,
                        ErrorMessage = ce.Message,
                    };
                    // Parameters are filled only when the exception carries data.
                    if (ce.CommonExceptionData != null)
                    {
                        job.Parameters = CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(ce.CommonExceptionData.Paramters);
                    }
                    job.JobStatus = JobStatus.Failed;
                    job.JobContainerUuid = JobContainerGuid;
                    queryService.AddBatchOperationJob(job);

                    // With three queries where the second fails, the reported values are still 1,
                    // 2 and 3.
                    progress++;

                    ReportProgress(progress);
                    continue;
                }  
                progress++;
                ReportProgress(progress);
            }
        }
    }
}
