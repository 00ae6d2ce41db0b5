/*
 * Copies a referenced set and assigns the copy, driven by a single CopyAndAssignSetContext
 * argument. CanExecute checks the argument's shape and its referenced set and category before
 * handing the name and option checks to ConfigEditorService. ExecuteCmd trims the new name and
 * calls CopyAngAssginSet. Only when the copy is assigned does it save and raise the copied-set
 * notification. Failures other than CommonException are reported as FailedToCopyAndAssignSet under
 * the copy-set title.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;
using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CopyAndAssignSetCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Requires exactly one non-null argument of type CopyAndAssignSetContext, with both
        /// ReferencedSet and ReferencedSetCategory set.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var result = false;
            if (paras == null || paras.Length != 1 || paras[0] == null
                || !(paras[0] is CopyAndAssignSetContext))
            {
                return result;
            }

            CopyAndAssignSetContext context = paras[0] as CopyAndAssignSetContext;

            if (context.ReferencedSet == null)
            {
                return result;
            }

            if (context.ReferencedSetCategory == null)
            {
                return result;
            }

            //Validate copy name,config and other parameter.
            return ConfigEditorService.CanCopyAndAssginSet(context.ReferencedSetCategory, context);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            CopyAndAssignSetContext context = paras[0] as CopyAndAssignSetContext;
            SetCategory setCategory = context.ReferencedSetCategory;

            // A null or blank name is left as it is. Any other name is trimmed and written back
            // into the context, so the service sees the trimmed value; for example, "  Zone A "
            // becomes "Zone A".
            if (!string.IsNullOrWhiteSpace(context.Name))
            {
                context.Name = context.Name.Trim();
            }

            try
            {
                bool isAssigned = ConfigEditorService.CopyAngAssginSet(setCategory, context);
                // When the service reports that nothing was assigned, there is no save and no
                // notification, yet the command still returns true.
                if (isAssigned)
                {
                    //Save change when top set category is not shareable.
                    if (!setCategory.IsShareable && setCategory.IsTopSet)
                    {
                        // A save happens here only when all three conditions hold: the category is
                        // not shareable, it is a top set, and reduce-shareable-set mode is off.
                        if (!RuntimeInfo.IsReduceShareableSetMode)
                        {
                            ConfigEditorService.SaveChange(setCategory);
                        }
                    }

                    //Notify the change event.
                    SetEditorUpdateNotifier.OnCopiedSet(setCategory);
                }
            }
            catch (CommonException)
            {
                // Rethrowing keeps the original error code. Wrapping is used only for failures of
                // other types.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.FailedToCopyAndAssignSet, Resources.RMC_Title_CopySet);
            }

            return true;
        }

        /// <summary>
        /// Returns the referenced category's BL document, or null when the category or its document
        /// is missing.
        /// </summary>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            BL.Core.Interface.IBLDocument blDocument = null;
            SetCategory setCategory = (paras[0] as CopyAndAssignSetContext).ReferencedSetCategory;
            if (setCategory != null && setCategory.BLDocument != null)
            {
                blDocument = setCategory.BLDocument;
            }
            return blDocument;
        }

        /// <summary>
        /// Refreshes the referenced category with Refresh(false), but only when it has a BL
        /// document.
        /// </summary>
        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory setCategory = (paras[0] as CopyAndAssignSetContext).ReferencedSetCategory;
            if (setCategory != null && setCategory.BLDocument != null)
            {
                setCategory.Refresh(false);
            }
        }

    }
}
