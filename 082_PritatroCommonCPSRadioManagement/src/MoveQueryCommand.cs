/*
 * Moves a query into a query group, or out of any group. paras[0] is the Query and paras[2] the
 * target QueryGroup. After the write-access check, the server's move result is converted back to a
 * UI model, sent to the view cache as an update, and copied into the local Query.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class MoveQueryCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            Query Query = paras[0] as Query;
            QueryGroup queryGroup = paras[2] as QueryGroup;

            if (null != queryGroup)
            {
                // A group without an ID is treated like no group. For example, a group whose ID is
                // null ends up as queryGroup = null, and the service receives null.
                if(!queryGroup.ID.HasValue)
                {
                    queryGroup = null;
                }
            }

            IQueryService service = ServiceContainer.Instance.QueryService;

            // Only a group that has an ID is passed to MoveQueryToQueryGroup; every other case
            // passes null as the group.
            var queryResponse = queryGroup != null ? queryGroup.ID.HasValue
                    ? ModelConverter.ToUiModel(service.MoveQueryToQueryGroup(ModelConverter.ToServerModel(Query), ModelConverter.ToServerModel(queryGroup)))
                    : ModelConverter.ToUiModel(service.MoveQueryToQueryGroup(ModelConverter.ToServerModel(Query), null))
                    : ModelConverter.ToUiModel(service.MoveQueryToQueryGroup(ModelConverter.ToServerModel(Query), null));

            List<Query> queries = new List<Query>() { queryResponse};
            ViewCacheNotifier.NotifyViewCacheUpdateItems<Query>(queries);

            // Copying the response into the passed-in object keeps anyone holding that reference
            // in step with the server's result.
            Query.CopyFrom(queryResponse);

            return null;
        }
    }
}
