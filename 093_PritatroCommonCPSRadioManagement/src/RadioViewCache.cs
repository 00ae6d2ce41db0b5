/*
 * Keeps a view of UI radios in analog or digital work mode, optionally for one group, with rows
 * loaded through RadioProvider and kept current by ItemChanged. Every change notice is first
 * filtered to analog and digital radios. An insert is then added, filtered by group when a group
 * is set. An update without a legacy GUID list is handled as modify-or-add and filtered by group.
 * Any other case, including an update that has a legacy list, goes to the base class with the
 * already filtered items.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioViewCache : ViewCache<RadioBase>
    {
        /// <summary>
        /// Null when no group was given, which turns off the group checks in both handlers.
        /// </summary>
        private readonly Guid? _groupId;

        // Constructors
        /// <summary>
        /// Init a new instance of RadioViewCache class
        /// </summary>
        /// <param name="group">The group whose subordinate radios will be included in this view cache. Null means all UI radios</param>
        /// <param name="workMode">The work mode of the radios.</param>
        public RadioViewCache(Group group, WorkMode workMode)
            : base(new RadioProvider(group, workMode), null, 500)
        {
            _groupId = group?.ID;
        }

        // Methods
        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            // Only handle UI radios.
            if (IsTypeMatchViewCache(typeof(TV)) == false)
            {
                return;
            }

            var items = changedItem as List<RadioBase>;

            // The work-mode filter runs before the dispatch, so deletes and legacy updates passed
            // to the base class also carry only analog and digital radios.
            items = FilterItemsByWorkMode(items);

            if (operationType == ChangeAction.Insert)
            {
                HandleAddItems(items);
            }
            else if (operationType == ChangeAction.Update && legacyGuidList == null)
            {
                HandleModifyItems(items);
            }
            else
            {
                base.ItemChanged(operationType, items, legacyGuidList, otherParameters);
            }
        }

        /// <summary>
        /// Keeps a radio only if its ToEntity form has work mode Analog or Digital. Null or empty
        /// input is returned unchanged. For example, one Analog radio and one Conventional radio
        /// yield just the Analog one.
        /// </summary>
        protected virtual List<RadioBase> FilterItemsByWorkMode(List<RadioBase> items)
        {
            if (items == null || items.Any() == false)
            {
                return items;
            }

            return items.Select(rc => new 
                {
                    Radio = rc,
                    RadioSummary = rc.ToEntity()
                })
                .Where(rc => rc.RadioSummary.WorkMode == WorkMode.Analog
                          || rc.RadioSummary.WorkMode == WorkMode.Digital)
                .Select(rc => rc.Radio)
                .ToList();
        }

        private void HandleAddItems(List<RadioBase> items)
        {
            if (_groupId == null)
            {
                NotifyAddItems(items);
            }
            else
            {
                var filteredItems = items.Where(rc => rc.CurentGroupID == _groupId).ToList();
                NotifyAddItems(filteredItems);
            }
        }

        private void HandleModifyItems(List<RadioBase> items)
        {
            if (_groupId == null)
            {
                // With no group, modify-or-add lets an updated radio that is missing from the view
                // appear in it.
                NotifyModifyOrAddItems(items);
            }
            else
            {
                var filteredItems = items.Where(rc => rc.CurentGroupID == _groupId).ToList();
                NotifyModifyOrAddItems(filteredItems);

                // Example: for group G, a radio moved from G to H is removed here by ID, while a
                // radio moved into G was added above through modify-or-add. Each radio must have
                // an ID, because Value is read.
                var removedItems = items.Where(rc => rc.CurentGroupID != _groupId)
                    .Select(rc => rc.ID.Value).ToList();

                NotifyRemoveItems(removedItems);
            }
        }
    }
}
