/*
 * Copies the sets picked in a dialog into an existing set category and then refreshes that
 * category. CanExecute and ExecuteCmd both read a single CopySetsFromConfigurationContext:
 * OriginalSetCategory is the target and SelectedSets are the sources. The copy rules themselves
 * are in ConfigEditorService. The last two overrides tie the command to the target category's BL
 * document, and after a rollback they refresh that same category.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CopySetsFromConfigurationCommand : ConfigEditorCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // The command accepts exactly one argument, the context. Anything else disables it.
            if (paras == null || paras.Length != 1)
            {
                return false;
            }
            CopySetsFromConfigurationContext context = paras[0] as CopySetsFromConfigurationContext;
            if (context == null)
            {
                return false;
            }
            var selectedSets = context.SelectedSets;
            // An empty or null selection disables the command, so the service is only asked about
            // a non-empty list of sets.
            if (context.SelectedSets == null || !context.SelectedSets.Any())
            {
                return false;
            }
            return ConfigEditorService.CanCopySetFrom(context.OriginalSetCategory, selectedSets);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            CopySetsFromConfigurationContext context = paras[0] as CopySetsFromConfigurationContext;
            if (context == null)
            {
                return false;
            }

            SetCategory curSetCategory = context.OriginalSetCategory;
            ObservableCollection<Set> selectedSets = context.SelectedSets;
            try
            {
                ConfigEditorService.CopySetFrom(curSetCategory, selectedSets);
                // In reduce-shareable-set mode the copied sets are not saved here. In any other
                // mode the category is saved straight after the copy.
                if (!RuntimeInfo.IsReduceShareableSetMode)
                {
                    ConfigEditorService.SaveChange(curSetCategory);
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // Exceptions already in the common exception family pass through unchanged. Any
                // other failure is wrapped with the CopySetFromFailed code, and the original is
                // kept as the inner exception.
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.CopySetFromFailed, "copy set from configuration", ex);
            }

            // This is reached only after a successful copy, so the refresh and the notification
            // never follow a failed copy.
            curSetCategory.Refresh(false);
            SetEditorUpdateNotifier.OnCopiedSetForm(curSetCategory);
            return true;
        }

        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            // Stays null when the target category or its BL document is missing.
            IBLDocument actionBLDocument = null;
            CopySetsFromConfigurationContext context = paras[0] as CopySetsFromConfigurationContext;
            SetCategory originalSetCategory = context.OriginalSetCategory;
            if (originalSetCategory != null && originalSetCategory.BLDocument != null)
            {
                actionBLDocument = originalSetCategory.BLDocument;
            }
            return actionBLDocument;
        }

        public override void RefreshAferRollBack(params object[] paras)
        {
            CopySetsFromConfigurationContext context = paras[0] as CopySetsFromConfigurationContext;
            SetCategory originalSetCategory = context.OriginalSetCategory;
            // After a rollback the target category is refreshed, but only while it still has a BL
            // document.
            if (originalSetCategory != null && originalSetCategory.BLDocument != null)
            {
                originalSetCategory.Refresh(false);
            }
        }
    }
}
