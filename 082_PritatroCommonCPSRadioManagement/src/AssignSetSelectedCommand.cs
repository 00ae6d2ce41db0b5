/*
 * Assigns the selected sets to a set category, saves the category, notifies listeners, and then
 * checks that every selected set was assigned. All members read an AssignSetsContext from the
 * first argument. CanExecute filters out empty selections and defers to
 * ConfigEditorService.CanAssignSets. ExecuteCmd runs the assign-save-notify-verify sequence in
 * that order. GetActionBLDocument returns the category's BL document, and RefreshAferRollBack
 * refreshes the category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class AssignSetSelectedCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Returns false for a null or empty selection. Otherwise the decision is left entirely to
        /// ConfigEditorService.CanAssignSets for the context's original category.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            AssignSetsContext assignSetsContext = (AssignSetsContext)paras[0];
            SetCategory setCategory = assignSetsContext.OriginalSetCategory;
            if (assignSetsContext.SelectedSets == null || !assignSetsContext.SelectedSets.Any())
            {
                return false;
            }
            var selectedSets = assignSetsContext.SelectedSets;
            return ConfigEditorService.CanAssignSets(setCategory, selectedSets);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            AssignSetsContext assignSetsContext = (AssignSetsContext)paras[0];
            SetCategory setCategory = assignSetsContext.OriginalSetCategory;
            // Only a null selection is rejected here; an empty list goes on to AssignSets.
            if (assignSetsContext.SelectedSets == null)
            {
                return false;
            }

            var selectedSets = assignSetsContext.SelectedSets;

            IList<Set> asignedSets;
            // A CommonException is rethrown unchanged so its own error code reaches the caller.
            // Any other failure from assigning or saving becomes FailedToAssignSet.
            try
            {
                asignedSets = ConfigEditorService.AssignSets(setCategory, selectedSets);
                //Save change to DB.
                ConfigEditorService.SaveChange(setCategory);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.FailedToAssignSet);
            }

            //Notify chages
            SetEditorUpdateNotifier.OnAssignedSet(setCategory);

            //check the result,if no set copy and assign success,that means it is fail, this may lead to system issue,so report error.
            if (!asignedSets.Any())
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.FailedToAssignSet);
            }
            // The result check runs after the save and the notification have already happened. For
            // example, if 3 sets are selected but 2 are returned, FailedToAssignSet is thrown.
            if (asignedSets.Count != selectedSets.Count)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.FailedToAssignSet);
            }
            return true;
        }

        /// <summary>
        /// Returns null when the context has no category or the category has no BL document.
        /// </summary>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            BL.Core.Interface.IBLDocument blDocument = null;
            SetCategory setCategory = ((AssignSetsContext)paras[0]).OriginalSetCategory;
            if (setCategory != null && setCategory.BLDocument != null)
            {
                blDocument = setCategory.BLDocument;
            }
            return blDocument;
        }

        /// <summary>
        /// Refresh(false) is called only when the category and its BL document both exist;
        /// otherwise nothing happens.
        /// </summary>
        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory setCategory = ((AssignSetsContext)paras[0]).OriginalSetCategory;
            if (setCategory != null && setCategory.BLDocument != null)
            {
                setCategory.Refresh(false);
            }
        }

    }
}
