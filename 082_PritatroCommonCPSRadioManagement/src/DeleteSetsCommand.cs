/*
 * Deletes or removes sets from a set category, given the arguments (SetCategory, IList<Set>). For
 * a top category, the sets are deleted outright through DeleteTelePortSetBatchOp after the user
 * confirms. For any other category, the sets are removed with RemoveSet. Around that removal,
 * reference relations are reset, sometimes after a confirmation dialog, and listeners are
 * notified. CanExecute uses CheckParameters to make sure every set belongs to the category. It
 * then checks each set's deletability, or asks CanRemoveSet for the category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class DeleteSetsCommand : ConfigEditorCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Any exception during the checks is logged and turns into false, so malformed
            // arguments disable the command instead of propagating.
            try
            {
                if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Set"))
                {
                    return false;
                }

                SetCategory setCategory;
                IList<Set> sets;

                var result = CheckParameters(paras, out setCategory, out sets);
                if (!result)
                {
                    return result;
                }

                if (sets.Count == 0)
                {
                    return false;
                }

                result = true;
                // For a top category, each set must pass CanDelete, and the first one that fails
                // ends the loop. For other categories, one CanRemoveSet call decides for the whole
                // list.
                if (setCategory.IsTopSet)
                {
                    //Check writable access.
                    foreach (Set s in sets)
                    {
                        if (ConfigEditorService.CanDelete(s))
                        {
                            continue;
                        }
                        result = false;
                        break;
                    }
                }
                else
                {
                    result = ConfigEditorService.CanRemoveSet(setCategory, sets);
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Error);
                return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var setCategory = (SetCategory)paras[0];
            var sets = (IList<Set>)paras[1];

            //Check access level for unteleport set.
            var setIdList = sets.Select(s => s.ID.ToString()).ToList();
            // Modify access is checked for every set ID before either the top-set path or the
            // removal path runs.
            LocalService.CheckAccessForShareableSetResources(setIdList, "modify");
            if (setCategory.IsTopSet)
            {
                // If the user declines, nothing is deleted and the command still returns true.
                if (Interaction.ShowDeleteTelePortSetsConfirmationDialog(sets.Count))
                {
                    DeleteTelePortSetBatchOp batchOp = new DeleteTelePortSetBatchOp(sets);
                    base.ExecuteBatchOp(batchOp);
                }
            }
            else
            {
                //Confirm to detach reference.
                var refRelationSets = new System.Collections.ObjectModel.ObservableCollection<RefRelationSet>();
                // needReset records that references were reset before the removal, so the same
                // resets can be applied again after RemoveSet.
                bool needReset = false;

                //Get reference info
                IList<IRefField> refParentSetList;
                IList<IRefField> refChildSetList;
                bool hasShareableEmbeddedSets;

                //If delete sets have reference relations, need user to confirm the relation to reset to default or not.
                if (ConfigEditorService.NeedShowReferenceConfirmDialog(setCategory, sets, refRelationSets, out refParentSetList, out refChildSetList, out hasShareableEmbeddedSets))
                {
                    // Shareable embedded sets block the whole removal: the user gets a
                    // notification and nothing is removed or reset.
                    if (hasShareableEmbeddedSets)
                    {
                        Interaction.ShowNotificationDialog(Resources.RMC_DeleteShareableEmbeddedSets,
                                                    Resources.RMC_Title_DeleteSets);
                        return false;
                    }

                    var confirmRef = false;
                    var context = new ShowSetReferenceContext();
                    context.RefRelationSets = refRelationSets;

                    Interaction.ShowSetReferenceDialog(context);
                    // The user's choice is read back from the context after the dialog returns.
                    confirmRef = context.IsConfirmed;
                    if (confirmRef)
                    {
                        // Parent references are reset with ResetReference(false) and child
                        // references with ResetReference(true). This mapping is used everywhere in
                        // this method.
                        if (refParentSetList != null && refParentSetList.Any())
                        {
                            needReset = true;

                            foreach (var refParentSet in refParentSetList)
                            {
                                refParentSet.ResetReference(false);
                            }
                        }

                        if (refChildSetList != null && refChildSetList.Any())
                        {
                            needReset = true;

                            foreach (var refChildSet in refChildSetList)
                            {
                                refChildSet.ResetReference(true);
                            }
                        }
                    }
                    else
                    {
                        // If the user cancels, the method returns false before any reference is
                        // reset or any set is removed.
                        return false;
                    }
                }
                else if (refChildSetList != null && refChildSetList.Any())
                {
                    // When no dialog is needed, only child references are reset before the
                    // removal.
                    needReset = true;

                    foreach (var refChildSet in refChildSetList)
                    {
                        refChildSet.ResetReference(true);
                    }
                }

                // The sets are removed only after the pre-removal resets have been done.
                ConfigEditorService.RemoveSet(setCategory, sets);

                // After the removal, both lists are reset again if anything was reset before. In
                // the no-dialog case, this can reset a non-empty parent list that was not touched
                // before the removal.
                if (needReset)
                {
                    if (refParentSetList != null && refParentSetList.Any())
                    {
                        foreach (var refParentSet in refParentSetList)
                        {
                            refParentSet.ResetReference(false);
                        }
                    }

                    if (refChildSetList != null && refChildSetList.Any())
                    {
                        foreach (var refChildSet in refChildSetList)
                        {
                            refChildSet.ResetReference(true);
                        }
                    }
                }

                // Only this removal path raises the removed-set notification.
                SetEditorUpdateNotifier.OnRemovedSet(setCategory);
            }
            return true;
        }

        /// <summary>
        /// Requires exactly two arguments and returns a copy of the set list through setList. A
        /// null or non-IList&lt;Set&gt; second argument makes the List constructor throw, and
        /// CanExecute catches that.
        /// </summary>
        private bool CheckParameters(object[] paras, out SetCategory setCategory, out IList<Set> setList)
        {
            if (paras == null || paras.Length != 2)
            {
                setCategory = null;
                setList = null;
                return false;
            }

            setCategory = paras[0] as SetCategory;
            setList = paras[1] as IList<Set>;
            setList = new List<Set>(setList);

            // Each set's SetType must equal the category's Name. For example, a category named
            // "Zone" holding a set whose SetType is "Channel" fails.
            bool result = true;
            //Validate the sets belonging to the same set categoty.
            foreach (Set s in setList)
            {
                if (setCategory.Name != s.SetType)
                {
                    result = false;
                    break;
                }
            }

            // Returns true only for a non-null category, a non-empty list and matching types for
            // all sets.
            return setCategory != null && setList.Any() && result;
        }

        /// <summary>
        /// Returns null when the category or its BL document is missing.
        /// </summary>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            BL.Core.Interface.IBLDocument blDocument = null;
            SetCategory setCategory = (SetCategory)paras[0];
            if (setCategory != null && setCategory.BLDocument != null)
            {
                blDocument = setCategory.BLDocument;
            }
            return blDocument;
        }

        /// <summary>
        /// Refreshes the category with Refresh(false), but only when it has a BL document.
        /// </summary>
        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory setCategory = (SetCategory)paras[0];
            if (setCategory != null && setCategory.BLDocument != null)
            {
                setCategory.Refresh(false);
            }
        }

    }
}
