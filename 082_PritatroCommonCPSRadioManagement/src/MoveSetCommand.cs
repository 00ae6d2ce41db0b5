/*
 * Moves a set within its parent set category by a signed offset. The offset is either preset in
 * _offset by subclasses or computed as the context's target position minus the set's current
 * position. CanExecute asks the editor service whether that move is allowed. ExecuteCmd performs
 * the move, optionally saves the parent category and notifies the set editor only after success;
 * GetActionBLDocument and RefreshAferRollBack both act on the parent category's BL document.
 */
using System;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class MoveSetCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Preset offset; when non-null it overrides any position in the context.
        /// </summary>
        protected int? _offset;

        #region ICommand Members

        public override bool CanExecute(params Object[] paras)
        {
            // Any exception, including a bad argument cast, is logged and disables the command.
            try
            {
                var moveSetContext = (MoveSetContext)paras[0];

                SetCategory parentSetCategory = moveSetContext.Set.Parent as SetCategory;
                if (parentSetCategory == null)
                {
                    return false;
                }

                int? offset = CalculateOffset(moveSetContext);
                bool canMove = offset != null ? ConfigEditorService.CanMoveSet(parentSetCategory, moveSetContext.Set, (int)offset) : false;

                return canMove;
            }
            catch (System.Exception ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Error);

                return false;
            }
        }

        protected override Object ExecuteCmd(params Object[] paras)
        {
            var moveSetContext = (MoveSetContext)paras[0];
            SetCategory parentSetCategory = moveSetContext.Set.Parent as SetCategory;
            try
            {
                bool saveAfterMove = false;
                // An optional second argument asks for the parent category to be saved after the
                // move; the save is skipped in reduce-shareable-set mode.
                if (paras.Length > 1)
                {
                    saveAfterMove = (bool)paras[1];
                }

                int? offset = CalculateOffset(moveSetContext);
                // A null offset makes the int cast throw, which the catch below turns into
                // MoveSetFailed.
                ConfigEditorService.MoveSet(parentSetCategory, moveSetContext.Set, (int)offset);
                if (saveAfterMove && !RuntimeInfo.IsReduceShareableSetMode)
                {
                    ConfigEditorService.SaveChange(parentSetCategory);
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (System.Exception)
            {
                // Other failures, including a non-bool second argument, are reported as
                // MoveSetFailed.
                throw new LegacyCommonException(CommonErrorCode.MoveSetFailed, Resources.RMC_Title_MoveSet);
            }

            SetEditorUpdateNotifier.OnMovedSet(parentSetCategory);
            return true;
        }

        public override IBLDocument GetActionBLDocument(params Object[] paras)
        {
            IBLDocument document = null;
            SetCategory setCategory = ((MoveSetContext)paras[0]).Set.Parent as SetCategory;
            if (setCategory != null && setCategory.BLDocument != null)
            {
                document = setCategory.BLDocument;
            }
            return document;
        }

        public override void RefreshAferRollBack(params Object[] paras)
        {
            SetCategory setCategory = ((MoveSetContext)paras[0]).Set.Parent as SetCategory;
            if (setCategory != null && setCategory.BLDocument != null)
            {
                setCategory.Refresh(false);
            }
        }

        #endregion

        private int? CalculateOffset(MoveSetContext moveSetContext)
        {
            if (this._offset != null)
            {
                return this._offset;
            }

            // E.g. a target position of 5 for a set at position 2 gives an offset of +3. With
            // neither source available the result is null, and CanExecute returns false.
            if (moveSetContext.Position != null)
            {
                return moveSetContext.Position - moveSetContext.Set.Position;
            }

            return null;
        }
    }
}
