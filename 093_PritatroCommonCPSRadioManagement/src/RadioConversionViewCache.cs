/*
 * Keeps a view of UI radios current as radios change, optionally limited to one group, with rows
 * loaded through RadioProvider. ItemChanged sorts each change notice. An insert keeps only radios
 * whose entity form is in conventional mode and, when a group is set, only radios in that group.
 * An update is filtered by group but gets no work-mode check. Any other action goes to the base
 * class without filtering.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioConversionViewCache : ViewCache<RadioBase>
    {
        /// <summary>
        /// The ID of the group given at construction, or null when no group was given. When null,
        /// neither handler filters by group.
        /// </summary>
        private readonly Guid? _groupId;

        // Constructors
        /// <summary>
        /// Init a new instance of RadioConversionViewCache class
        /// </summary>
        /// <param name="group">The group whose subordinate radios will be included in this view cache. Null means all UI radios</param>
        /// <param name="workMode">The work mode of the radios.</param>
        public RadioConversionViewCache(Group group, WorkMode workMode)
            : base(new RadioProvider(group, workMode), null, 500)
        {
            _groupId = group?.ID;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem,
            List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            // Only handle UI radios.
            if (IsTypeMatchViewCache(typeof(TV)) == false)
            {
                return;
            }

            // List<T> is invariant, so this cast yields null unless the runtime list is exactly a
            // List<RadioBase>.
            var items = changedItem as List<RadioBase>;
            if (operationType == ChangeAction.Insert)
            {
                items = FilterItemsByTemplateWorkMode(items);
                HandleAddItems(items);
            }
            else if (operationType == ChangeAction.Update)
            {
                HandleModifyItems(items);
            }
            else
            {
                base.ItemChanged(operationType, items, legacyGuidList, otherParameters);
            }
        }

        /// <summary>
        /// Keeps a radio only if its entity form from ToEntity has work mode Conventional. Null or
        /// empty input is returned unchanged. For example, one Conventional radio and one Digital
        /// radio yield just the Conventional one.
        /// </summary>
        protected List<RadioBase> FilterItemsByTemplateWorkMode(List<RadioBase> items)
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
                .Where(rc => rc.RadioSummary.WorkMode == WorkMode.Conventional)
                .Select(rc => rc.Radio)
                .ToList();
        }

        private void HandleAddItems(List<RadioBase> items)
        {
            // With no group, every radio that passed the work-mode filter is added.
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
                NotifyModifyItems(items);
            }
            else
            {
                var filteredItems = items.Where(rc => rc.CurentGroupID == _groupId).ToList();
                // Modify-or-add, so a radio moved into this group is added as an inserted one is.
                NotifyModifyOrAddItems(filteredItems);

                // Example: for group G, if radio A is now in G and radio B is now in H, A goes
                // through modify-or-add above and B's ID is sent for removal, so B leaves this
                // view. Every radio here must have an ID, because Value is read.
                var removedItems = items.Where(rc => rc.CurentGroupID != _groupId)
                    .Select(rc => rc.ID.Value).ToList();

                NotifyRemoveItems(removedItems);
            }
        }
    }
}
