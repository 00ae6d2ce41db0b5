/*
 * Keeps a paged cache of SAC info records for one system and updates it in place when records
 * change. Pages come from PcrManageSystemSacInfoViewProvider for the same system ID. ItemChanged
 * sends inserts and new-style updates to local handlers that keep only this system's records, and
 * passes every other change to the base ViewCache. Updates also drop entries that moved to another
 * system and entries that share a radio with an updated record.
 */
using System.Collections.Generic;
using System.Data.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Collections.Generic; 
    using System.Data.Linq; 
    using System.Linq;
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;
    using Pritatro.CommonCPS.RadioManagement.Converters;

    public class PcrManageSystemSacInfoViewCache : ViewCache<PCRManageSystemSACInfo>
    {
        private readonly Guid? _systemId;
        public PcrManageSystemSacInfoViewCache(Guid systemUuid)
            : base(new PcrManageSystemSacInfoViewProvider(systemUuid), null, 500)
        {
            _systemId = systemUuid;
        }

        /// <summary>
        /// Ignores notifications for item types this cache does not hold. Actions other than
        /// insert, and updates that carry a legacy GUID list, go to the base.
        /// </summary>
        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            if (!IsTypeMatchViewCache(typeof(TV)))
                return;

            if (operationType == ChangeAction.Insert)
            {
                // The as cast turns any item that is not a PCRManageSystemSACInfo into a null
                // entry.
                var items = changedItem.Select(rc => rc as Pritatro.CommonCPS.RadioManagement.UIModels.PCRManageSystemSACInfo).ToList();
                HandleAddItems(items);
            }
            else if (operationType == ChangeAction.Update && legacyGuidList == null) // New UI Update
            {
                var items = changedItem.Select(rc => rc as Pritatro.CommonCPS.RadioManagement.UIModels.PCRManageSystemSACInfo).ToList();
                HandleModifyItems(items);
            }
            else
            {
                base.ItemChanged(operationType, changedItem, legacyGuidList, otherParameters);
            }
        }

        private void HandleAddItems(List<PCRManageSystemSACInfo> items)
        {
            if (!_systemId.HasValue)
            {
                NotifyAddItems(items);
                return;
            }

            // Records that belong to another system are dropped, so inserting one leaves this
            // cache unchanged.
            var filteredItems = items
                            .Where(rc => rc.SystemUuid == _systemId)
                            .ToList();

            NotifyAddItems(filteredItems);
        }

        private void HandleModifyItems(List<PCRManageSystemSACInfo> items)
        {
            if (!_systemId.HasValue)
            {
                NotifyModifyOrAddItems(items);
                return;
            }

            // Updated records of this system are modified in place, or added if the cache does not
            // hold them yet.
            var modifiedItems = items
                            .Where(rc => rc.SystemUuid == _systemId)
                            .ToList();
            NotifyModifyOrAddItems(modifiedItems);

            // Records whose system now differs are removed by ID, so each such record must carry
            // an ID.
            var removedItems = items
                            .Where(rc => rc.SystemUuid != _systemId)
                            .Select(rc => rc.ID.Value)
                            .ToList();
            NotifyRemoveItems(removedItems);

            foreach (var info in modifiedItems)
            {
                // Records without a radio, whether null or an empty GUID, skip this step.
                if (info.RadioUuid != null && info.RadioUuid != Guid.Empty)
                {
                    // For example, if this cache holds entries 1 and 2 for radio R in this system
                    // and entry 1 is updated, entry 2 is removed, leaving only the updated entry
                    // for R.
                    var removeOtherZone = this.Where(rc => rc.SystemUuid == _systemId && rc.RadioUuid == info.RadioUuid && rc.ID != info.ID).Select(rc => rc.ID.Value).ToList();

                    NotifyRemoveItems(removeOtherZone);
                }
            }
        }
    }
}
