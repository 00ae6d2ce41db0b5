/*
 * Moves each selected query into TargetGroup, or to the root folder when TargetGroup is null,
 * through MoveQueryToGroupBatch. The summary the service returns is converted back to a UI model
 * and pushed to the view cache as an updated item. A query already at the root with a null target
 * is skipped without a service call. A CommonException for one query becomes a failed
 * BatchOperationJob under JobContainerGuid, and the loop carries on. Progress counts queries that
 * were moved or failed.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QueryUIModel = Pritatro.CommonCPS.RadioManagement.UIModels.Query;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using CommonUtility = Pritatro.CommonCPS.Common.CommonUtility;
    public class MoveQueryBatchOp : AbstractBatchOp<Pritatro.CommonCPS.RadioManagement.UIModels.Query>
    {
        /// <summary>
        /// A null value means the destination is the root folder.
        /// </summary>
        private readonly QueryGroup TargetGroup;

        public MoveQueryBatchOp(IList<Pritatro.CommonCPS.RadioManagement.UIModels.Query> queries,
            QueryGroup targetGroup)
            : base(null)
        {
            this.SelectedItems = queries;
            this.TargetGroup = targetGroup;
        }

        public override JobType Type
        {
            get { return JobType.MoveQuery; }
        }

        public override string JobName
        {
            get { return Resources.MoveQueriesJobName; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;
            bool hasEvent = false;

            foreach (QueryUIModel query in SelectedItems)
            {
                //Cancel
                if (CancellationPending)
                {
                    // Cancellation is checked only before each query, so the remaining queries are
                    // left in place and are not logged.
                    return;
                }

                if (hasEvent)
                {
                    return;
                }

                var queryService = ServiceContainer.Instance.QueryService;
                QuerySummary newquery = null;
                try
                {
                    // This is a query that is already at the root while the target is also the
                    // root. The continue inside the try skips the progress increment below, so
                    // skipped queries do not advance progress: two root queries moved to the root
                    // report nothing. CurentGroup must be non-null.
                    if (!query.CurentGroup.ID.HasValue && TargetGroup == null)
                    {
                        continue;
                    }

                    if (TargetGroup != null) //Move to another group
                    {
                        newquery = queryService.MoveQueryToGroupBatch(this.JobContainerGuid, query.ToServerModel(), TargetGroup.ToServerModel());
                    }
                    else if (TargetGroup == null && query.CurentGroup.ID.HasValue) //Move to root folder
                    {
                        newquery = queryService.MoveQueryToGroupBatch(this.JobContainerGuid, query.ToServerModel(), null);
                    }

                    // Only a non-null summary updates the cache, and it replaces the cached item
                    // with the server's view of the moved query.
                    if (newquery != null)
                    {
                        var result = newquery.ToUiModel();
                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<QueryUIModel>() { result });
                    }
                }
                catch(Pritatro.Common.CustomException.CommonException ce)
                {
                    // The failure is recorded with the query name as its description, plus the
                    // exception's code and message.
                    var job = new BatchOperationJob
                    {
                        JobDescription = query.Name,
                        ErrorCode = ce.ErrorCode,
                        ErrorMessage = ce.Message,
                    };
                    if(ce.CommonExceptionData != null)
                    {
                        job.Parameters = CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(ce.CommonExceptionData.Paramters);
                    }
                    job.JobStatus = JobStatus.Failed;
                    job.JobContainerUuid = JobContainerGuid;
                    queryService.AddBatchOperationJob(job);

                    progress++;

                    // Failed queries advance progress in the same way as moved ones.
                    ReportProgress(progress);
                    continue;
                }
                progress++;
                ReportProgress(progress);
            }
        }
    }
}
