/*
 * Keeps the MenuOrderListItems record set in step with Menu switches, a GeneralSettings field and
 * one-touch access call modes. When a listed trigger changes, MenuOrderListItems_ValueSetter reads
 * the trigger's value and asks MenuOrderUtility whether and how the list should change. It then
 * appends an item, removes one, or recomputes the MS entries. Appends are skipped when the list is
 * full or already holds that menu type. Removals are skipped when the item is absent or another
 * related Menu switch is still on. The MS entries follow how many one-touch items are set to
 * HOME_REVERT.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.MenuOrderListItems
{
    [ConstraintSettingClass("MenuOrderListItems", ConstraintLevel.Record)]
    public static class MenuOrderListItemsExternal
    {
        /// <summary>
        /// Name of the list field holding each entry's menu type, used both for matching existing
        /// entries and for setting new ones.
        /// </summary>
        private const string MenuType = "MOLDLL_MENUTYPEENUM";

        /// <summary>
        /// Ordered MS keys: UpdateMsItems pairs index i of this array with the count of HOME_REVERT
        /// items.
        /// </summary>
        private static readonly string[] MsItems = new[]
        {
            TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS01.Key,
            TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS02.Key,
            TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS03.Key,
            TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS04.Key,
            TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS05.Key,
            TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS06.Key
        };

        #region Add or Remove Menu Item Method
        [ProductCPVersion(Product = ProductFamily.IND)]
        [ReferSet("Menu")]
        [ReferSet("GeneralSettings")]
        [ReferSet("ControlButtons")]
        [ReferSet("OneTouchAccessItems")]
        [Trigger(SetName = "Menu", FieldName = "MENU_CBLMDSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_KPLOCKSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_MDIALSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_TKRNDSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_PRSVC")]
        [Trigger(SetName = "Menu", FieldName = "MENU_POWERSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_SCANONOFFSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_EDITLSTSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_FLEXIBLERXLIST")]
        [Trigger(SetName = "Menu", FieldName = "MENU_NEWLSTSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_STLKSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_STSRCHSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_SQUSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_VOXSUB")]
        [Trigger(SetName = "Menu", FieldName = "MENU_WIFI")]
        [Trigger(SetName = "Menu", FieldName = "MENU_RADIONETWORKSETTINGS")]
        [Trigger(SetName = "GeneralSettings", FieldName = "SURC_LOGINCAPABILITY")]
        [Trigger(SetName = "ControlButtons",EmbeddedSetName = "OneTouchAccessItems", FieldName = "OTC_CALLMODETYPE")]
        [HostNode("ActiveValueSetter", "RecSet")]
        public static void MenuOrderListItems_ValueSetter(INode self, INode trigger)
        {
            // Null arguments end the call silently with no change.
            if (self == null || trigger == null)
                return;
            // Throws ArgumentException if the trigger is neither a bool nor a list field.
            var value = GetFieldValue(trigger);
            string menuItem;
            MenuOrderUtility.Operations operation;
            // MenuOrderUtility decides from the trigger's path and value; when it returns false
            // the list is left unchanged.
            if (MenuOrderUtility.IsMenuItemUpdateTriggered(trigger.FullRelPath, value, out menuItem, out operation))
            {
                var menuOrderList = self as IRecSet;
                if (operation == MenuOrderUtility.Operations.ADD_MENUITEM)
                    AddMenuItem(menuOrderList, menuItem);
                else if (operation == MenuOrderUtility.Operations.REMOVE_MENUITEM)
                    RemoveMenuItem(menuOrderList, trigger.Name, menuItem);
                else if (operation == MenuOrderUtility.Operations.UPDATE_MS)
                    UpdateMsItems(menuOrderList, trigger.Name);
            }
        }

        private static void UpdateMsItems(IRecSet menuOrderListItems, String name)
        {
            // Uses the OneTouchAccessItems set of the first ControlButtons record and does nothing
            // if that set is not found.
            var oneTouchAccessItems = (menuOrderListItems?.GetRecSetOfTopLevel("ControlButtons")[0])?.GetRecSetFromSelf("OneTouchAccessItems");
            if (oneTouchAccessItems == null) return;
            var otaCount = GetHomeRevertItemsCount(oneTouchAccessItems);
            // Runs up to the smaller of the item count and 6. E.g. with 4 items, 2 of them
            // HOME_REVERT: MS01 and MS02 are added, MS03 and MS04 are removed, and MS05 and MS06
            // are not touched.
            for (var i = 0; i < Math.Min(oneTouchAccessItems.Count(), MsItems.Length); i++)
            {
                if (otaCount - i > 0)
                    AddMenuItem(menuOrderListItems,MsItems[i]);
                else
                    RemoveMenuItem(menuOrderListItems, name, MsItems[i]);
            }
        }

        private static int GetHomeRevertItemsCount(IRecSet oneTouchAccessItems)
        {
            var count = 0;
            for (var index = 0; index < oneTouchAccessItems.Count(); index++)
            {
                 var callMode = oneTouchAccessItems[index].GetFieldNotNull<IListField>("OTC_CALLMODETYPE").Value;
                 // Only the count matters here; which positions hold HOME_REVERT has no effect on
                 // which MS keys are kept.
                 if (callMode.Equals(TALVINOR.RadioFeatures.Consts.OTC_CALLMODETYPE_Lov.HOME_REVERT.Key))
                     count++; 
            }
            return count;
        }

        private static bool CanAddNewMenuItem(IRecSet menuOrderListItems , string item)
        {
            // A full list (TotalNum at or above MaxNum) blocks the append silently.
            if (menuOrderListItems.TotalNum >= menuOrderListItems.MaxNum)
                return false;
            // The duplicate check stops a repeated ADD from appending the same menu type twice.
            if (menuOrderListItems.Any(r => r.GetChildNotNull<IListField>(MenuType).Value.Equals(item)))
                return false;
            return true;
        }

        private static void AddMenuItem(IRecSet menuOrderListItems, string item)
        {
            if (!CanAddNewMenuItem(menuOrderListItems,item))
                return;
            menuOrderListItems.AppendRecordWiChildSet().GetChildNotNull<IListField>(MenuType).Value = item;
        }

        private static bool AreAllTriggersDisabled(IRecSet menuOrderListItems, String triggerName, string itemToRemove)
        {
            bool triggerActive = false;
            // Combines the Menu values of the item's other related triggers with OR; if any of
            // them is on, the item stays. E.g. switching one trigger off while another trigger
            // tied to the same item is on keeps the item.
            var triggers = MenuOrderUtility.GetOtherTriggersRelatedWithMenuItem(itemToRemove, triggerName);
            var menuSet = menuOrderListItems.GetRecSetOfTopLevel("Menu")[0];
            triggers.ForEach(fieldPath => { triggerActive |= menuSet.GetChildNotNull<IBoolField>(fieldPath).Value; });
            return !triggerActive;
        }

        private static bool CanRemoveMenuItem(IRecSet menuOrderListItems , string triggerName, IRecord recordToRemove, string itemToRemove)
        {
            // The item is not in the list, so there is nothing to delete.
            if (recordToRemove == null)
                return false;
            if (!AreAllTriggersDisabled(menuOrderListItems, triggerName, itemToRemove))
                return false;
            return true;
        }

        private static void RemoveMenuItem(IRecSet menuOrderListItems, String triggerName, string itemToRemove)
        {
            // Matches the first record whose menu type equals the item.
            var record = menuOrderListItems.FirstOrDefault(r => r.GetChildNotNull<IListField>(MenuType).Value.Equals(itemToRemove));
            if (!CanRemoveMenuItem(menuOrderListItems, triggerName ,record , itemToRemove))
                return;
            // Deletes exactly one record, at the matched record's RecNum.
            menuOrderListItems.DelRecords(record.RecNum, 1);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the value boxed as object so MenuOrderUtility can handle bool and list triggers
        /// alike.
        /// </summary>
        private static object GetFieldValue(INode trigger)
        {
            if (trigger is IBoolField)
            {
                var boolField = trigger as IBoolField;
                return boolField.Value;
            }
            if (trigger is IListField)
            {
                var listField = trigger as IListField;
                return listField.Value;
            }
            throw new ArgumentException("Not supported type of trigger argument");
        }
        #endregion
    }
}
