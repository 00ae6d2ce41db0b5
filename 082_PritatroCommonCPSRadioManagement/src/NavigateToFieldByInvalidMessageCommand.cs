/*
 * Navigates from an invalid-result item to the field it refers to, after checking view access on a
 * shareable set that owns the node. Radio-specific items are left alone. A field that refers to an
 * unloaded set is focused and, once the user confirms, the referenced set is loaded and offered in
 * the select-sets dialog for its top set category. Any other item just has its field focused, and
 * ExecuteCmd returns true whenever navigation was attempted.
 */
using System;
using System.Linq;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.LocalService;
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class NavigateToFieldByInvalidMessageCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            bool result = false;
            // A wrong argument count or wrong argument types return false without doing anything.
            if (paras == null || paras.Length != 2 ||
                null == paras[0] as Configuration ||
                null == paras[1] as InvalidResultItem)
            {
                return result;
            }
            var config = paras[0] as Configuration;
            var item = paras[1] as InvalidResultItem;


            // if it's shareable-set-invalid item
            // we must check the access of view for shareableset's uuid
            if (item == null)
            {
                return result;
            }
            var itemBlnode = item.BLNode as BLNode;
            var topRecSet = itemBlnode.TopRecSet;
            var topRecord = itemBlnode.TopRecord as BLRecord;
            // The access check precedes the radio-specific test, so it runs even for items that
            // are not navigated.
            if (topRecSet.IsShareableSet)
            {
                LocalService.CheckAccessForShareableSetResource(topRecord.UUID.ToString(), "view");
            }


            if (item.IsRadioSpecific)
            {
                return result;
            }


            if (item.IsUnloadedSet)
            {
                // 1. confirm to add set for teleport field which is empty in ui
                var targetField = item.BLNode as IRefField;

                // With no current referenced set type, the first available type is used. The
                // field's value serves as both the set's name and its UUID until resolved.
                var topSetType = string.IsNullOrEmpty(targetField.CurReferSetType) ? targetField.AvaiRefSetTypeLst[0] : targetField.CurReferSetType;
                var setName = targetField.Value;
                var setUuid = targetField.Value;

                // An embedded record type is replaced by its parent category in the teleport. The
                // server's top set summary then supplies the real top record type, name and UUID.
                if (ConfigEditorUtility.IsBLEmbeddedRecord(topSetType))
                {
                    topSetType = ConfigEditorService.GetParentSetCategoryByEmbeddedSetInTeleport(topSetType).Name;
                    var topSetSummary = ServerAccessor.GetInstance().GetTopSetSummary(topSetType, new Guid(setUuid));
                    topSetType = topSetSummary.RecordType;
                    setName = topSetSummary.SetName;
                    setUuid = topSetSummary.UUID;
                }

                Interaction.FocusOnRadioFeautreField(item);
                if (Interaction.ShowConfirmationDialog(Resources.RMC_InvalidNode_AssignUnloadSetConfirmation, Resources.RMC_Confirmation))
                {
                    var setCategory = config.TopSetCategories.FirstOrDefault<SetCategory>(k => (k.Name == topSetType));
                    // For a single-instance category already at its maximum, the user must agree
                    // to replace a set, or false is returned.
                    if (setCategory.IsSetCategorySingleInstanceAndReachedMaxNum() &&
                        !InteractionFactory.GetInstance().ShowReplaceSetWhenAssignConfirmationDialog())
                    {
                        return result;
                    }

                    var selectSetsContext = new AssignSetsContext();
                    // The dialog works on a clone of the category holding only the loaded teleport
                    // set, with no sets preselected, while OriginalSetCategory keeps the
                    // configuration's own category.
                    selectSetsContext.SetCategory = (SetCategory)setCategory.Clone();
                    selectSetsContext.OriginalSetCategory = setCategory;

                    Set selectedTeleportBlField = ConfigEditorService.LoadTeleportSet(setUuid);

                    selectSetsContext.SetCategory.Sets =
                        new ObservableCollectionFast<Set>() { selectedTeleportBlField };
                    selectSetsContext.SelectedSets =
                         new ObservableCollectionFast<Set>();

                    InteractionFactory.GetInstance().ShowSelectSetsDialog(selectSetsContext);
                }
            }
            else
            {
                Interaction.FocusOnRadioFeautreField(item);
            }

            // True is also returned when the user declines to assign the unloaded set.
            result = true;
            return result;
        }
    }
}
