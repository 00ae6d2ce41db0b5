/*
 * Adds copies of one referenced set inside its set category, driven by an AddSetCopiesContext.
 * Because the class derives from ConfigEditorCommandBase, Execute first re-checks CanExecute. It
 * then runs ExecuteCmd between BeginAction and EndAction on the category's BL document, and if
 * ExecuteCmd throws it calls RollBackAction followed by RefreshAferRollBack. ExecuteCmd asks
 * ConfigEditorService to make the copies, may save them, notifies the set editor, and warns when
 * fewer copies were made than requested.
 */
using System;
using System.Globalization;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

using LegacyCustomException = Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class AddOneSetCopiesCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Determines whether this instance can execute the specified paras.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var result = false;
            // The command is enabled only for exactly one argument that is an AddSetCopiesContext
            // carrying both a referenced set and a set category; only then is the service
            // consulted.
            if (paras == null ||
                paras.Length != 1 ||
                paras[0] == null ||
                !(paras[0] is AddSetCopiesContext))
            {
                return result;
            }
            var context = paras[0] as AddSetCopiesContext;
            if (context.ReferencedSet == null)
            {
                return result;
            }
            if (context.ReferencedSetCategory == null)
            {
                return result;
            }
            return ConfigEditorService.CanAddOneSetCopies(context.ReferencedSetCategory, context);
        }

        /// <summary>
        /// Executes the CMD.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = paras[0] as AddSetCopiesContext;
            var setCategory = context.ReferencedSetCategory;
            try
            {
                // Returns how many copies were actually created; zero skips saving, the editor
                // notification and the warning below.
                var copiesCount = ConfigEditorService.AddOneSetCopies(setCategory, context);
                if (copiesCount > 0)
                {
                    // Saving happens only when the service reports auto-save for this category;
                    // otherwise the copies stay as unsaved edits in the document.
                    if (ConfigEditorService.IsAutoSaveAfterAddedOneSetCopies(setCategory))
                    {
                        ConfigEditorService.SaveChange(setCategory);
                    }
                    ConfigManagement.SetEditorUpdateNotifier.OnCopiedSet(setCategory);
                    // A shortfall is reported with the maximum-sets message. Example:
                    // AddSetsNumber 5 and copiesCount 3 format the message with the category's UI
                    // name and 3.
                    if (copiesCount < context.AddSetsNumber.Value)
                    {
                        string msg = string.Format(CultureInfo.CurrentCulture, Resources.RMC_AddOneSetCopies_MaximumSetsAreReached, context.ReferencedSetCategory.UIName, copiesCount);
                        // With a WPF Application present, the dialog is queued through BeginInvoke
                        // so it appears on the UI thread after this call returns; without one it
                        // is shown synchronously here.
                        if (Application.Current != null)
                        {
                            Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                            {
                                Interaction.ShowNotificationDialog(msg, Resources.RMC_Title_AddCopies);
                            }));
                        }
                        else
                        {
                            Interaction.ShowNotificationDialog(msg, Resources.RMC_Title_AddCopies);
                        }
                    }
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // Common exceptions pass through unchanged, and any other failure is replaced by
                // an RMCAddOneSetCopiesError exception; in both cases the base Execute rolls the
                // BL document back.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCustomException.LegacyCommonException(LegacyCustomException.CommonErrorCode.RMCAddOneSetCopiesError, Resources.RMC_Title_AddCopies);
            }
            return true;
        }

        /// <summary>
        /// Gets the BL document.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns></returns>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            // A null result, when the category or its BL document is missing, makes the base class
            // skip BeginAction, EndAction and rollback.
            BL.Core.Interface.IBLDocument doc = null;
            var context = paras[0] as AddSetCopiesContext;
            var setCategory = context.ReferencedSetCategory;
            if (setCategory != null)
            {
                if (setCategory.BLDocument != null)
                {
                    doc = setCategory.BLDocument;
                }
            }
            return doc;
        }

        /// <summary>
        /// Refreshes the afer roll back.
        /// </summary>
        public override void RefreshAferRollBack(params object[] paras)
        {
            var context = paras[0] as AddSetCopiesContext;
            var setCategory = context.ReferencedSetCategory;
            if (setCategory != null)
            {
                if (setCategory.BLDocument != null)
                {
                    // Reloads the category after its BL document has undone the action; the base
                    // class calls this only after a non-null document has rolled back.
                    setCategory.Refresh(false);
                }
            }
        }
    }
}
