/*
 * Copies a query under the temporary name held in the query editor context. After a write-access
 * check, it loads the query's stored condition tree and converts the query and tree to server
 * models. It then validates the new name, saves both as a new query with an empty Uuid, and tells
 * the view cache to add the returned query.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class CopyQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The access check runs first, so a caller without DataMining write access stops
            // before anything is loaded or saved.
            this.LocalService.CheckAccessForResource("DataMining", "write");

            Query resultQuery = null;
            QueryEditorContext queryContext = paras[0] as QueryEditorContext;
            Query originalQuery = queryContext.Query;
            IQueryService service = ServiceContainer.Instance.QueryService;
            // The condition tree is loaded from the config editor service by the original query's
            // ID. A null result means there is nothing to copy and raises QUERY_LOAD_FAILED.
            var queryNode = ConfigEditorServiceFactory.Instance.GetQueryCondition(originalQuery.ID);
            if (queryNode == null)
            {
                //Faulty, Query loading failed.
                throw new LegacyCommonException(QueryControl.QUERY_LOAD_FAILED);
            }
            var newQuery = ModelConverter.ToServerModel(originalQuery);
            newQuery.Name = queryContext.TempQueryName;
            String error;
            // An invalid name throws with the service's own error text before anything is saved.
            if (!service.ValidateQueryName(newQuery.Name, out error))
            {
                throw new LegacyCommonException(error);
            }
            // An empty Uuid, together with the true flag passed to SaveQuery (the isNewQuery path,
            // as in LeaveQueryCommand), stores the result as a separate query.
            newQuery.Uuid = Guid.Empty;
            Pritatro.CommonCPS.Server.EntityModel.QueryNode rootNode = DataMiningModelConverter.ToServerModel(queryNode);
            resultQuery = ModelConverter.ToUiModel(service.SaveQuery(newQuery, rootNode, true));

            // The cache receives the query returned by SaveQuery, converted to a UI model, rather
            // than the local copy. The command itself returns null.
            ViewCacheNotifier.NotifyViewCacheAddItems<Query>(new List<Query> {resultQuery });
            return null;
        }
    }
}
