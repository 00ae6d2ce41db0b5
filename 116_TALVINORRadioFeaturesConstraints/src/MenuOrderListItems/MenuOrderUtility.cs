using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.MenuOrderListItems
{
    /// <summary>
    /// Maps changes to menu, man-down, sign-in and one-touch button fields onto the menu order list
    /// entries they add, remove or update.
    /// </summary>
    internal static class MenuOrderUtility
    {
        /// <summary>
        /// Each set and record name carries an index, so only the first set and the first six
        /// one-touch records are watched.
        /// </summary>
        private const string MenuSet1 = "Menu[0]";
        private const string MandownSet1 = "Mandown[0]";
        private const string GeneralSettingsSet1 = "GeneralSettings[0]";
        private const string ControlButtonsSet1 = "ControlButtons[0]";

        private const string OneTouchAccessRecord1 = "OneTouchAccessItems[0]";
        private const string OneTouchAccessRecord2 = "OneTouchAccessItems[1]";
        private const string OneTouchAccessRecord3 = "OneTouchAccessItems[2]";
        private const string OneTouchAccessRecord4 = "OneTouchAccessItems[3]";
        private const string OneTouchAccessRecord5 = "OneTouchAccessItems[4]";
        private const string OneTouchAccessRecord6 = "OneTouchAccessItems[5]";

        // Constant values defining the path of fields containing the trigger names
        private static readonly string KeypadLockTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_KPLOCKSUB"}");
        /// <summary>
        /// Keys are full field paths, so a trigger matches only when the caller passes the same
        /// "/Set[0]/FIELD" form.
        /// </summary>
        private static readonly string ManualDialTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_MDIALSUB"}");
        private static readonly string TalkaroundTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_TKRNDSUB"}");
        private static readonly string PrivacyTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_PRSVC"}");
        private static readonly string PowerTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_POWERSUB"}");
        private static readonly string ScanTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_SCANONOFFSUB"}");
        private static readonly string EditListTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_EDITLSTSUB"}");
        private static readonly string FlexibleRXListTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_FLEXIBLERXLIST"}");
        private static readonly string SelectNewListTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_NEWLSTSUB"}");
        private static readonly string SiteLockTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_STLKSUB"}");
        private static readonly string ManualSiteRoamTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_STSRCHSUB"}");
        private static readonly string SquelchTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_SQUSUB"}");
        private static readonly string VOXTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_VOXSUB"}");
        private static readonly string WiFiTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_WIFI"}");
        private static readonly string CableTypeTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_CBLMDSUB"}");
        private static readonly string RadioNetworkSettingsTrigger = FormattableString.Invariant($"/{MenuSet1}/{"MENU_RADIONETWORKSETTINGS"}");
        private static readonly string AllowUserControlTrigger = FormattableString.Invariant($"/{MandownSet1}/{"SURC_ALLOWMANDOWNUSERCONTROL"}");
        /// <summary>
        /// All six one-touch triggers share the field name OTC_CALLMODETYPE and differ only by
        /// record index, so each maps to its own MS entry.
        /// </summary>
        private static readonly string Ms1Trigger = FormattableString.Invariant($"/{ControlButtonsSet1}/{OneTouchAccessRecord1}/{"OTC_CALLMODETYPE"}");
        private static readonly string Ms2Trigger = FormattableString.Invariant($"/{ControlButtonsSet1}/{OneTouchAccessRecord2}/{"OTC_CALLMODETYPE"}");
        private static readonly string Ms3Trigger = FormattableString.Invariant($"/{ControlButtonsSet1}/{OneTouchAccessRecord3}/{"OTC_CALLMODETYPE"}");
        private static readonly string Ms4Trigger = FormattableString.Invariant($"/{ControlButtonsSet1}/{OneTouchAccessRecord4}/{"OTC_CALLMODETYPE"}");
        private static readonly string Ms5Trigger = FormattableString.Invariant($"/{ControlButtonsSet1}/{OneTouchAccessRecord5}/{"OTC_CALLMODETYPE"}");
        private static readonly string Ms6Trigger = FormattableString.Invariant($"/{ControlButtonsSet1}/{OneTouchAccessRecord6}/{"OTC_CALLMODETYPE"}");
        private static readonly string SignInSignOutTrigger = FormattableString.Invariant($"/{GeneralSettingsSet1}/{"SURC_LOGINCAPABILITY"}");

        // Static variables storing pairs between the different triggers fields and the MenuType set/const id
        private static readonly Dictionary<string, string> Field2MenuOrderItemInfoMap = new Dictionary<string, string>()
        {
            { KeypadLockTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.CHLK.Key },
            { ManualDialTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.DIAL.Key },
            { TalkaroundTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.DIR.Key },
            { AllowUserControlTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MDOWN.Key },
            { Ms1Trigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS01.Key },
            { Ms2Trigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS02.Key },
            { Ms3Trigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS03.Key },
            { Ms4Trigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS04.Key },
            { Ms5Trigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS05.Key },
            { Ms6Trigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.MS06.Key },
            { PrivacyTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.PRIV.Key },
            { PowerTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.PWR.Key },
            { ScanTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SCAN.Key },
            { EditListTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SCNL.Key },
            { FlexibleRXListTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SCNL.Key },
            { SelectNewListTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SCNL.Key },
            { SiteLockTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SITE.Key },
            { ManualSiteRoamTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SITE.Key },
            { SquelchTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SQCH.Key },
            { SignInSignOutTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.USER_LOGIN.Key },
            { VOXTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.VOX.Key },
            { WiFiTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.WIFI.Key },
            { CableTypeTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.CABLE.Key },
            { RadioNetworkSettingsTrigger, TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.RNETSET.Key },
        };

        /// <summary>
        /// Only menu items fed by more than one trigger are listed here; the field names are bare,
        /// unlike the full paths used as trigger keys.
        /// </summary>
        private static readonly Dictionary<string, List<string>> MenuItem2RelatedFields = new Dictionary<string, List<string>>()
        {        // The Edit List, Flexible Rx list, and Select New List boolean triggers share the same Edit List Scan menu item
            { TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SCNL.Key, new List<string>() { "MENU_EDITLSTSUB", "MENU_FLEXIBLERXLIST", "MENU_NEWLSTSUB" } },
        { TALVINOR.RadioFeatures.Consts.MenuOrderList_MenuTypeEnum_Lov.SITE.Key, new List<string>() { "MENU_STLKSUB", "MENU_STSRCHSUB" } }};

        public enum Operations
        {
            NONE = 0,
            ADD_MENUITEM,
            REMOVE_MENUITEM,
            UPDATE_MS
        }

        /// <summary>
        /// Checks whether the field name corresponds to the trigger of any supported features or not.
        /// </summary>
        /// <param name="triggerName">Name of the updated field</param>
        /// <param name="triggerValue">New value of the updated field</param>
        /// <param name="menuItemKey">Out parameter storing the menu item list name</param>
        /// <param name="operation">Out parameter storing whether we are adding or removing menu item from the menu item list</param>
        /// <returns>true if the field update is valid for this constraint class</returns>
        public static bool IsMenuItemUpdateTriggered(string triggerName, object triggerValue, out string menuItemKey, out Operations operation)
        {
            // Outputs start as empty key and NONE so a false result never leaves stale values for
            // the caller.
            bool result = false;
            menuItemKey = string.Empty;
            operation = Operations.NONE;

            // Values other than bool or string, a blank name or an unmapped path all return false
            // with no operation.
            if (!string.IsNullOrWhiteSpace(triggerName) && (triggerValue is bool || triggerValue is string) && Field2MenuOrderItemInfoMap.TryGetValue(triggerName, out string item))
            {
                result = true;
                menuItemKey = item;
                // One-touch triggers carry a call mode value instead of an on/off flag, so they
                // update the MS entry rather than add or remove it.
                if (triggerName.EndsWith("OTC_CALLMODETYPE")) // In case of MS Feature
                {
                    operation = Operations.UPDATE_MS;
                }
                else
                {
                    // This cast assumes a bool; a string value on a non one-touch trigger would
                    // throw InvalidCastException here.
                    operation = ((bool)triggerValue) ? Operations.ADD_MENUITEM : Operations.REMOVE_MENUITEM;
                }
            }

            return result;
        }

        /// <summary>
        /// Finds whether or not there are other triggers that are related to the specified menu item.
        /// 
        /// NOTE: One menu item key corresponds to multiple triggers only for the Edit List Scan (Edit List, Flexible Rx list, Select New List) and the Site (Site Lock, Manual Site Roam) menu items.
        /// 
        /// </summary>
        /// <param name="itemToRemove">The item key (menu item list constant) we are trying to ensure that it has other triggers associated </param>
        /// <param name="triggerName">The trigger that triggered the removal we are trying to verify the ItemToRemove has other associated triggers </param>
        /// <returns>List containing the names of the other triggers associated with the specified itemKey</returns>
        public static List<string> GetOtherTriggersRelatedWithMenuItem(string itemToRemove, string triggerName)
        {
            // Returns an empty list, never null, for blank or unlisted items, so the caller can
            // treat that as "no other trigger keeps the item".
            List<string> validTriggers = new List<string>();

            if (!string.IsNullOrWhiteSpace(itemToRemove) && MenuItem2RelatedFields.TryGetValue(itemToRemove, out List<string> namesList))
            {
                // A copy is filled so removing the caller's trigger never changes the shared
                // static list.
                validTriggers.AddRange(namesList);

                // We need to remove the trigger that requested the update
                _ = validTriggers.Remove(triggerName);
            }

            return validTriggers;
        }
    }
}
