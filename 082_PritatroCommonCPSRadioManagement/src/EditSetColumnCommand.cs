/*
 * Commits a set field edit in one of three ways, depending on the set's mode and a rename flag.
 * The arguments are (Set, property name, optional rename flag). In teleport mode, the set itself
 * is saved. A rename saves the parent category, undoes the set's last modification if the save
 * fails, and always refreshes the whole set. Any other edit only flags the BL document as modified
 * and raises the field and whole-set notifications.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RefreshPropertiesOperations = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties.RefreshPropertiesOperations;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Windows;
using BL.Core.Interface;
using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Commits a field edit made on a top-level set; it returns false for non-top categories and
    /// unknown fields.
    /// </summary>
    internal class EditSetColumnCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var result = false;

            var set = paras[0] as Set;
            var propertyName = paras[1] as string;

            // This is an optional parameter
            // rename means property name change
            bool rename = false;
            // The optional flag is parsed from its string form. For example, true or "True" gives
            // true, while an unparsable value leaves rename false.
            if (paras.Length >= 3)
            {
                bool.TryParse(paras[2].ToString(), out rename);
            }

            var setCategory = set.Parent as SetCategory;
            if (setCategory == null || !setCategory.IsTopSet)
            {
                return false;
            }

            // The UI's "Name" column is stored in the field named "SetName".
            if (propertyName == "Name")
            {
                propertyName = "SetName";
            }

            if (set.Fields == null || !set.Fields.ContainsFieldName(propertyName))
            {
                return false;
            }


            // Need consider the Teleporter mode.
            // > In Teleporter mode, CE can not lock and unlock Set, so save the change here.
            if (set.TelePortMode)
            {
                // In teleport mode, the result of saving the set becomes the command's result. The
                // rename flag is ignored.
                result = ConfigEditorService.SaveChange(set);
            }
            else
            {
                if (rename)
                {
                    // On a failed save, UndoLastModify runs before the error propagates. A
                    // CommonException keeps its error code, and any other failure becomes
                    // FailedToUpdateSetName. The finally block refreshes the whole set whether the
                    // save succeeded or failed.
                    try
                    {
                        result = ConfigEditorService.SaveChange(setCategory);
                    }
                    catch (CommonException)
                    {
                        ConfigEditorService.UndoLastModify(set);
                        throw;
                    }
                    catch (Exception)
                    {
                        ConfigEditorService.UndoLastModify(set);
                        throw new LegacyCommonException(LegacyCommonErrorCode.FailedToUpdateSetName, Resources.RMC_Title_UpdateSetName);
                    }
                    finally
                    {
                        ConfigEditorUtility.NotifyWholeSetRefresh(set);
                    }
                }
                else
                {
                    ((INode)set.BLRecord).Document.SetModifyFlag();

                    // This path saves nothing and leaves result false, so the command returns
                    // false even though the edit is kept and flagged as modified.
                    SetEditorUpdateNotifier.OnChangedOfField(set.Fields[propertyName]);
                    ConfigEditorUtility.NotifyWholeSetRefresh(set);
                }
            }

            return result;
        }
    }
}
