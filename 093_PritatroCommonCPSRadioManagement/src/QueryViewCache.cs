/*
 * Keeps a paged view of Query items, optionally limited to one query group, and applies change
 * notifications locally instead of refetching. Inserts, and updates without a legacy GUID list,
 * are handled here by matching each item's CurentGroupID against the stored group ID. All other
 * changes fall through to the base ViewCache.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;


namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class QueryViewCache : ViewCache<Query>
    {
        private readonly Guid? _groupId;
        public QueryViewCache(QueryGroup queryGroup)
            : base(new QueryViewProvider(queryGroup))
        {            
            // A null group leaves _groupId null, which the handlers below treat as "every query
            // belongs to this view".
            _groupId = queryGroup == null ? null : queryGroup.ID;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            // When IsTypeMatchViewCache rejects TV, the change is dropped without any
            // notification.
            if (!IsTypeMatchViewCache(typeof(TV)))
                return;

            if (operationType == ChangeAction.Insert)
            {
                List<Query> runtimeModels = changedItem.Select(rc => rc as Query).ToList();
                HandleAddItems(runtimeModels);
                return;
            }
            if (operationType == ChangeAction.Update)
            {
                // Updates that carry a legacy GUID list skip this path and reach the base handler
                // below.
                if(legacyGuidList == null)
                {
                    List<Query> runtimeModels = changedItem.Select(rc => rc as Query).ToList();
                    HandleModifyItems(runtimeModels);
                    return;
                }
                
            }
            base.ItemChanged(operationType, changedItem, legacyGuidList, otherParameters);
        }


        private void HandleAddItems(List<Query> items)
        {
            if (null == _groupId)
            {
                NotifyAddItems(items);
                return;
            }
            var matchedRadios = items.Where(rc => rc.CurentGroupID == _groupId).ToList();
            NotifyAddItems(matchedRadios);
        }

        private void HandleModifyItems(List<Query> items)
        {
            // If not filtered by group, means all queries
            if (null == _groupId)
            {
                NotifyModifyOrAddItems(items);
                return;
            }
            // For example, with _groupId G, an update for queries in groups G and H notifies G's
            // query as modified or added and H's query as removed, so a query moved out of the
            // group leaves the view.
            var matchedItems = items.Where(rc => rc.CurentGroupID == _groupId).ToList();
            NotifyModifyOrAddItems(matchedItems);
            

            // Remove queries whose group assignment no longer matches this group.
            var nowNotMatchGroupRcds = items.Where(rc => rc.CurentGroupID != _groupId).Select(rc=>rc.ID.Value).ToList();
            NotifyRemoveItems(nowNotMatchGroupRcds);
        }
    }
}
