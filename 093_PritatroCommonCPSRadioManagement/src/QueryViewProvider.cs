/*
 * Supplies pages of Query items for QueryViewCache from the shared ServerAccessor, scoped by one
 * query group's ID, or by a null ID when constructed with a null group. FetchRange converts each
 * server QuerySummary through ModelConverter and reports the milliseconds spent. GetTotalCount
 * passes the same group ID, so the total matches the pages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class QueryViewProvider : IItemsProvider<Query>
    {
        private readonly Guid? _groupId;

        public QueryViewProvider(QueryGroup queryGroup)
        {
            _groupId = queryGroup == null ? null : queryGroup.ID;
        }

        public IList<Query> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // startIndex and length pass straight to the server, so paging happens there rather
            // than in memory.
            var querySummaries = ServerAccessor.GetInstance().GetQuerySummaries(startIndex, length, _groupId);
            List<Query> list = new List<Query>();
            foreach (QuerySummary summary in querySummaries)
            {
                Query query = ModelConverter.ToUiModel(summary);
                list.Add(query);
            }
            sw.Stop();
            milliseconds = (int)sw.ElapsedMilliseconds;
            return list;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetQueryCount(_groupId);
        }

        /// <summary>
        /// Empty, so queries get no validator attached.
        /// </summary>
        public void SetValidator(Query item)
        {
        }
    }
}
