/*
 * Keeps a paged view of TGSA records for one system and applies change notifications so the view
 * holds only that system's records. Inserts, and updates that carry no legacy GUID list, are
 * filtered here by SystemUuid. Every other change goes to the base ViewCache.ItemChanged. An
 * update that moves a record to another system is turned into a removal by its ID.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrManageSystemTgsaInfoViewCache : ViewCache<PCRManageSystemTGSAInfo>
    {
        /// <summary>
        /// Holds the constructor's systemUuid, which is the only value ever assigned to it.
        /// </summary>
        private readonly Guid? _systemId;

        public PcrManageSystemTgsaInfoViewCache(Guid systemUuid)
            : base(new PcrManageSystemTgsaInfoViewProvider(systemUuid), null, 500)
        {
            _systemId = systemUuid;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem,
            List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            // Notifications whose item type does not match this cache are ignored.
            if (!IsTypeMatchViewCache(typeof(TV))) return;
            if (operationType == ChangeAction.Insert)
            {
                // Each changed item is cast to the cache's type with as before the system filter
                // runs.
                var tgsaInfos = changedItem.Select(rc => rc as PCRManageSystemTGSAInfo).ToList();
                HandleAddItems(tgsaInfos);
            }
            else if (operationType == ChangeAction.Update && legacyGuidList == null)
            {
                var tgsaInfos = changedItem.Select(rc => rc as PCRManageSystemTGSAInfo).ToList();
                HandleModifyItems(tgsaInfos);
            }
            else
            {
                // Deletes, updates that carry a legacy GUID list, and any other action use the
                // base handling.
                base.ItemChanged(operationType, changedItem, legacyGuidList, otherParameters);
            }
        }

        /// <summary>
        /// Announces only the records whose SystemUuid equals this cache's system. For example, if
        /// three records are inserted and one belongs to another system, two are added.
        /// </summary>
        private void HandleAddItems(List<PCRManageSystemTGSAInfo> items)
        {
            if (!_systemId.HasValue)
            {
                NotifyAddItems(items);
                return;
            }
            var newAddItems = items.Where(rc => rc.SystemUuid == _systemId).ToList();
            NotifyAddItems(newAddItems);
        }

        /// <summary>
        /// Updated records of this system are sent as modify-or-add, so a record moved into this
        /// system appears. Records now belonging to another system are removed by ID. For example,
        /// updating A in this system and B elsewhere modifies or adds A and removes B.
        /// </summary>
        private void HandleModifyItems(List<PCRManageSystemTGSAInfo> items)
        {
            if (!_systemId.HasValue)
            {
                NotifyModifyOrAddItems(items);
                return;
            }
            var manageSystemInfoList = items.Where(rc => rc.SystemUuid == _systemId).ToList();
            NotifyModifyOrAddItems(manageSystemInfoList);

            // Each record that left the system must have an ID, because ID.Value throws
            // InvalidOperationException when the ID is null.
            var removedItemIdList = items.Where(rc => rc.SystemUuid != _systemId).Select(rc => rc.ID.Value).ToList();
            NotifyRemoveItems(removedItemIdList);
        }
    }
}
