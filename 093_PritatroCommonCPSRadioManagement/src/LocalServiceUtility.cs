/*
 * Gathers static helpers that turn radio fields and constraint error codes into display strings,
 * read a downgrade switch from app settings, pick the highest codeplug version across a radio
 * list, and build, check and serialise activity sets. The activity-set helpers cover a blank
 * starting set, a check of its home layout, a reflection-based change test between two sets, and
 * SCXML output. CreateScxmlFile changes the set it is given: it first fills empty activity events
 * and rebuilds every activity's transitions, then writes the XML. The class holds no state; only
 * GetMaximumCpCurrentVer reaches outside its arguments, reading radios through the shared
 * ServiceContainer radio service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using System.IO;
using Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using System.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Stateless static class; every member works only on its arguments, app settings, the shared
    /// radio service or the file system.
    /// </summary>
    public static class LocalServiceUtility
    {
        /// <summary>
        /// Converts the special fields for CSV.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="rd">The rd.</param>
        public static string SpecialFieldsConverterForCSV(string fieldName, RadioBase rd)
        {
            // Any field name other than the two handled below leaves this empty string as the
            // result, so callers get an empty CSV cell rather than an error.
            string result = string.Empty;

            // Matching is exact and case-sensitive on the field name; "uichangeindicator" would
            // fall through to the empty result.
            switch (fieldName)
            {
                // The change indicator is always rendered, so a non-null radio is required here.
                case "UIChangeIndicator":
                    result = ChangeIndivatorConverter.ConvertChangeIndicatorToString(rd.UIChangeIndicator);
                    break;
                // A job status that has no value gives an empty cell instead of a resource string.
                case "UIJobStatus":
                    if (rd.UIJobStatus.HasValue)
                    {
                        result = rd.UIJobStatus.Value.ToResourceString();
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Treats Guid.Empty as "no group": Guid.Empty becomes null, and null or any other Guid is
        /// returned as given.
        /// </summary>
        public static Guid? ConvertGroupID(Guid? groupId)
        {
            if (groupId != null)
            {
                Guid? realValue = groupId;
                // The nullable comparison lifts to Guid equality, so only a non-null value equal
                // to Guid.Empty reaches the null branch; for example 0000…0000 becomes null while
                // a real group id passes through unchanged.
                if (realValue == Guid.Empty)
                {
                    realValue = null;
                    return realValue;
                }
            }

            return groupId;
        }

        /// <summary>
        /// Determines whether this instance has mvo the specified radio.
        /// </summary>
        /// <param name="validatedRadio">The radio.</param>
        /// <returns>
        ///   <c>true</c> if [is integrated] [the specified radio]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsIntegrated(RadioBase validatedRadio)
        {
            // Being integrated means exactly what HasMVO tests, a non-empty model number; changing
            // that rule in HasMVO changes this result too.
            return HasMVO(validatedRadio);
        }

        /// <summary>
        /// Determines whether [is allow downgrade].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is allow downgrade]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsAllowDowngrade()
        {
            try
            {
                // A missing key gives null, which does not equal "true", so the default is false;
                // "TRUE" or "True" count as enabled because of the ordinal ignore-case comparison.
                return string.Equals(ConfigurationManager.AppSettings["RMCIsAllowDownGrade"], "true", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Any failure while reading configuration is swallowed and treated as "downgrade
                // not allowed".
                return false;
            }
        }

        /// <summary>
        /// Maps each constraint error code to its resource message so validation failures can be
        /// shown to the user; each case returns directly, so no two codes share a fall-through.
        /// </summary>
        public static string CommonConstrainErrorCodeToResource(CommonErrorCode CommonConstrainErrorCode)
        {
            // The numbered comments above the cases record each enum member's error code; they are
            // not used by the switch, which matches on the enum value itself.
            switch (CommonConstrainErrorCode)
            {
                // 30120
                case CommonErrorCode.ERR_BDUN_PEERIP_NO_SAME_PEERIP:
                    return Resources.BluetoothDUNPeerIP_NoSame_PeerIP;

                // 30121
                case CommonErrorCode.ERR_BDUN_PEERIP_NO_SAME_SUBIP:
                    return Resources.BluetoothDUNPeerIP_NoSame_SubIP;

                // 30122
                case CommonErrorCode.ERR_BDUN_SUBIP_NO_SAME_BDUNPEERIP:
                    return Resources.BluetoothDUNSubIP_NoSame_BDUNPeerIP;

                // 30123
                case CommonErrorCode.ERR_BDUN_SUBIP_NO_SAME_PEERIP:
                    return Resources.BluetoothDUNSubIP_NoSame_PeerIP;

                // 30124
                case CommonErrorCode.ERR_BDUN_SUBIP_NO_SAME_SUBIP:
                    return Resources.BluetoothDUNSubIP_NoSame_SubIP;
                // 30125
                case CommonErrorCode.ERR_BLUETOOTHUADNSERVICE_OVER14CHARACTERS:
                    return Resources.Validator_BluetoothName_Over14Chars;

                // 30126
                case CommonErrorCode.ERR_CONSTRAIN_OTARID_ERROR:
                    return Resources.Error_InvalidOTARId;

                // 30127
                case CommonErrorCode.ERR_CONSTRAIN_ALIAS_ERROR:
                    return Resources.Error_InvalidRadioAlias;
                case CommonErrorCode.ERR_IPFormatStartWithZero:
                    return Resources.IP_NoStartZero;

                case CommonErrorCode.ERR_IPFormatNotRight:
                    return Resources.IP_NotProperFormat;

                case CommonErrorCode.ERR_IPNotClassCMembers:
                    return Resources.IP_NotProperClassCFormat;

                case CommonErrorCode.ERR_IPNotClassBMembers:
                    return Resources.IP_NotProperClassBFormat;

                case CommonErrorCode.ERR_IPNotClassAMembers:
                    return Resources.IP_NotProperClassAFormat;

                // 30130
                case CommonErrorCode.ERR_IPFormatFirstPartIsNotNumber:
                    return Resources.IPFirstPart_NotProperNumber;

                // 30134
                case CommonErrorCode.ERR_IPPeerIPNoSameCdAIPRouteIP:
                    return Resources.PeerIP_NoSame_AirInterfaceIP;

                // 30135
                case CommonErrorCode.ERR_IPProfileBDUNPeerIPNoSameCheckIPProfileBDUNPeerIP:
                    return Resources.ProfileBluetoothDUNPeerIP_NoSame_ProfilePeerIP;

                // 30136
                case CommonErrorCode.ERR_IPProfileBDUNPeerIPNoSameCheckIPProfileBDUNSubIP:
                    return Resources.ProfileBluetoothDUNPeerIP_NoSame_ProfileSubIP;

                // 30137
                case CommonErrorCode.ERR_IPProfileBDUNSubIPNoSameCheckIPProfileBDUNPeerIP:
                    return Resources.ProfileBluetoothDUNSubIP_NoSame_ProfileBDUNPeerIP;

                // 30138
                case CommonErrorCode.ERR_IPProfileBDUNSubIPNoSameCheckIPProfilePeerIP:
                    return Resources.ProfileBluetoothDUNSubIP_NoSame_ProfilePeerIP;

                // 30139
                case CommonErrorCode.ERR_IPProfileBDUNSubIPNoSameCheckIPProfileSubIP:
                    return Resources.ProfileBluetoothDUNSubIP_NoSame_ProfileSubIP;

                // 30140
                case CommonErrorCode.ERR_IPProfilePeerIPNoSameCdAIPRouteIP:
                    return Resources.ProfilePeerIP_NoSame_AirInterfaceIP;

                // 30145
                case CommonErrorCode.ERR_IPProfileSubIPNoSameCdAIPRouteIP:
                    return Resources.ProfileSubIP_NoSame_AirInterfaceIP;

                // 30146
                case CommonErrorCode.ERR_IPProfileSubIPNoSameCheckIPAutomaticRegistrationServerAddress:
                    return Resources.ProfileSubIP_NoSame_AutomaticRegistrationServerAddressIP;

                // 30147
                case CommonErrorCode.ERR_IPProfileSubIPNoSameCheckIPProfilePeerIP:
                    return Resources.ProfileSubIP_NoSame_ProfilePeerIP;

                // 30148                                    
                case CommonErrorCode.ERR_IPSubIPNoCheckAIPAutomaticRegistrationServerAddress:
                    return Resources.SubAirInterfaceIP_NoSame_AutomaticRegistrationServerAddressIP;

                // 30149
                case CommonErrorCode.ERR_IPSubIPNoSameCheckBdIPBDUNPeerIP:
                    return Resources.SubAirInterfaceIP_NoSame_BlueToothDUNPeerIP;

                // 30150
                case CommonErrorCode.ERR_IPSubIPNoSameCheckBdIPBDUNSubIP:
                    return Resources.SubAirInterfaceIP_NoSame_BlueToothDUNSubIP;

                // 30151
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPPeerIP:
                    return Resources.SubAirInterfaceIP_NoSame_PeerIP;

                // 30152
                case CommonErrorCode.ERR_IPSubIPNoSameCheckProBdIPProfileBDUNPeerIP:
                    return Resources.SubAirInterfaceIP_NoSame_ProfileBlueToothDUNPeerIP;

                // 30153
                case CommonErrorCode.ERR_IPSubIPNoSameCheckProBdIPProfileBDUNSubIP:
                    return Resources.SubAirInterfaceIP_NoSame_ProfileBlueToothDUNSubIP;

                // 30154
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPProfilePeerIP:
                    return Resources.SubAirInterfaceIP_NoSame_ProfilePeerIP;

                // 30155
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPProfileSubIP:
                    return Resources.SubAirInterfaceIP_NoSame_ProfileSubIP;

                // 30156
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPSubIP:
                    return Resources.SubAirInterfaceIP_NoSame_SubIP;

                // 30157
                case CommonErrorCode.ERR_IPSubIPNoSameCheckIPAutomaticRegistrationServerAddress:
                    return Resources.SubIP_NoSame_AutomaticRegistrationServerAddressIP;

                // 30158
                case CommonErrorCode.ERR_IPSubIPNoSameCheckIPT5LMServerSubIP:
                    return Resources.SubIP_NoSame_LocationServerIPAddress;

                // 30162
                case CommonErrorCode.ERR_IPBdSubIPNoSameCheckIPT5LMServerSubIP:
                    return Resources.BlueToothDunSubIP_NoSame_LocationServerIPAddress;

                // 30159
                case CommonErrorCode.ERR_IPProfileSubIPNoSameCheckIPT5LMServerSubIP:
                    return Resources.ProfileSubIP_NoSame_LocationServerIPAddress;

                // 30160
                case CommonErrorCode.ERR_IPProfileBdSubIPNoSameCheckIPT5LMServerSubIP:
                    return Resources.ProfileBlueToothDunSubIP_NoSame_LocationServerIPAddress;

                // 30161
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPT5LMServerSubIP:
                    return Resources.SubAirInterfaceIP_NoSame_LocationServerIPAddress;
                // 30163
                case CommonErrorCode.ERR_IPSubIPNoSameCheckIPPeerIP:
                    return Resources.SubIP_NoSame_PeerIP;

                // 30164
                case CommonErrorCode.ERR_IPSubIPNoSameCheckIPProfilePeerIP:
                    return Resources.SubIP_NoSame_ProfilePeerIP;

                // 30165
                case CommonErrorCode.ERR_USERLOGIN_UNITID_CANNOT_ONLY_WHITESPACE:
                    return Resources.Wizard_Warning_UserLoginUnitID_CannotAllWhiteSpace;

                // 30166
                case CommonErrorCode.ERR_USERLOGIN_UNITID_OVER12CHARS:
                    return Resources.Validator_UserLoginUnitID_Exceed_User_Login_UnitID_Text_Size;

                // 30167
                case CommonErrorCode.ERR_USERLOGIN_UNITID_TEXT_VALIDATION:
                    return Resources.Wizard_Warning_UserLoginUnitID;

                // 30168
                case CommonErrorCode.ERR_USERNAME_VALIDATE_FAIL1:
                    return Resources.Validator_UserName_InvalidChars;

                // 30169
                case CommonErrorCode.ERR_USERNAME_OVER31BYTE:
                    return Resources.Validator_UserName_OverChars;

                // 30170
                case CommonErrorCode.ERR_PIN_BP1_FMT_ERR:
                    return Resources.Wizard_Warning_PinFormatError;

                // 30171
                case CommonErrorCode.ERR_PIN_BP1_VALIDATE_FAIL:
                    return Resources.Wizard_Warning_Pin;

                // 30172
                case CommonErrorCode.ERR_IPPCR_SUBIP:
                    return Resources.PCRSubScriberIP_NotProperFormat;

                // 30141
                case CommonErrorCode.ERR_IPProfilePeerIPNoSameCdAIPRouteIPForDataWide:
                    return Resources.ProfilePeerIP_Same_DataWidePeerIP;

                // 30142
                case CommonErrorCode.ERR_IPProfileSubIPNoSameCdAIPRouteIPForDataWide:
                    return Resources.ProfileSubIP_Same_DataWideSubIP;

                // 30143
                case CommonErrorCode.ERR_IPProfileBDUNPeerIPNoSameCheckIPProfileBDUNPeerIPForDataWide:
                    return Resources.ProfileBluetoothDUNPeerIP_Same_DataWideBluetoothDUNPeerIP;

                // 30144
                case CommonErrorCode.ERR_IPProfileBDUNSubIPNoSameCheckIPProfileBDUNSubIPForDataWide:
                    return Resources.ProfileBluetoothDUNSubIP_Same_DataWideBluetoothDUNSubIP;

                // 30177
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPSecondSubIP:
                    return Resources.Constrain_PeerIP_NoSame_PeerIPLink2;

                // 30174
                case CommonErrorCode.ERR_IPSubIPNoSameCheckAIPSecondPeerIP:
                    return Resources.Constrain_SubIP_NoSame_SubIPLink2;

                // 30175
                case CommonErrorCode.ERR_IPSecondSubIPNoSameCheckAIPPeerIP:
                    return Resources.Constrain_PeerIP_NoSame_SubIPLink2;

                // 30176
                case CommonErrorCode.ERR_IPSecondPeerIPNoSameCheckAIPSubIP:
                    return Resources.Constrain_SubIP_NoSame_PeerIPLink2;

                // 30178
                case CommonErrorCode.ERR_IPBdPeerIPNoSameCheckIPBluetoothPANNetworkBaseAddress:
                    return Resources.BluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress;

                // 30179
                case CommonErrorCode.ERR_IPBdSubIPNoSameCheckIPBluetoothPANNetworkBaseAddress:
                    return Resources.BluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress;

                // 30180
                case CommonErrorCode.ERR_IPPeerIPNoSameCheckIPBluetoothPANNetworkBaseAddress:
                    return Resources.PeerIP_NoSame_BluetoothPANNetworkBaseAddress;

                // 30181
                case CommonErrorCode.ERR_IPProfileBDUNPeerIPNoSameCheckIPProfileBluetoothPANNetworkBaseAddress:
                    return Resources.ProfileBluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress;

                // 30182
                case CommonErrorCode.ERR_IPProfileBDUNSubIPNoSameCheckIPProfileBluetoothPANNetworkBaseAddress:
                    return Resources.ProfileBluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress;

                // 30183
                case CommonErrorCode.ERR_IPProfilePeerIPNoSameCheckIPProfileBluetoothPANNetworkBaseAddress:
                    return Resources.ProfilePeerIP_NoSame_BluetoothPANNetworkBaseAddress;

                case CommonErrorCode.ERR_IPSubIPNoSameCheckIPBluetoothPANNetworkBaseAddress:
                    return Resources.SubAirInterfaceIP_NoSame_BluetoothPANNetworkBaseAddress;

                case CommonErrorCode.ERR_IPSubIPNoSameCheckIPBluetoothPANSubnetworkBaseAddress:
                    return Resources.SubscriberIP_NoSame_BluetoothPANNetworkBaseAddress;

                case CommonErrorCode.ERR_IPProfileSubIPNoSameCheckIPProfileBluetoothPANNetworkBaseAddress:
                    return Resources.ProfileSubIP_NoSame_BluetoothPANNetworkBaseAddress;


                // A code with no case here raises NotImplementedException rather than returning a
                // generic message, so adding a new constraint code to the enum needs a matching
                // case here before it reaches this method.
                default:
                    throw new NotImplementedException("error");
            }
        }

        /// <summary>
        /// Determines whether [is integrated] [the specified radio].
        /// </summary>
        /// <param name="radio">The radio.</param>
        /// <returns>
        ///   <c>true</c> if [is integrated] [the specified radio]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasMVO(RadioBase radio)
        {
            // Both null and "" count as no model number, so radios missing a model number are
            // reported as not having one.
            if (String.IsNullOrEmpty(radio.ModelNumber))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gets the maximum working version.
        /// </summary>
        /// <param name="devList">The dev list.</param>
        /// <returns>
        /// A maximum CP version.
        /// </returns>
        public static string GetMaximumCpWorkingVer(IList<RadioBase> devList)
        {
            // A null or empty list yields string.Empty rather than an exception.
            if (devList != null && devList.Any())
            {
                // Seeds the running maximum with the first radio's working codeplug version; the
                // loop then starts at index 1 to avoid comparing it with itself.
                string maxstrCpVersion = devList[0].CodeplugVersion;
                for (int i = 1; i < devList.Count; i++)
                {
                    // The first character of each version is skipped and the rest compared as
                    // culture-aware text, not as numbers. For example "R02.10" against "R02.09"
                    // compares "02.10" with "02.09", the first is greater, so the maximum stays
                    // "R02.10". Each version must be non-null and at least one character long, or
                    // Substring(1) throws.
                    if (String.Compare(maxstrCpVersion.Substring(1), devList[i].CodeplugVersion.Substring(1), StringComparison.CurrentCulture) < 0)
                    {
                        maxstrCpVersion = devList[i].CodeplugVersion;
                    }
                }
                // The returned string keeps its first character, since only the comparison drops
                // it.
                return maxstrCpVersion;
            }
            else
            {
                // Empty input gives an empty version string, matching GetMaximumCpCurrentVer.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the maximum CP ver.
        /// </summary>
        /// <param name="devList">The dev list.</param>
        /// <returns>
        /// maximum Cp version.
        /// </returns>
        public static string GetMaximumCpCurrentVer(IList<RadioBase> devList)
        {
            // Fetched before the null check so both branches share one service reference; only the
            // non-empty branch uses it.
            var radioService = ServiceContainer.Instance.RadioService;
            if (devList != null && devList.Any())
            {
                // Re-reads the first radio from the radio service instead of trusting the
                // passed-in object; ID must have a value or .Value throws.
                var curDev = radioService.GetRadio(devList[0].ID.Value, true);
                if (curDev == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.ERR_RADIO_DATABASE_DATA_CANNOT_BE_NULL);
                }
                // The stored timestamp must match the one the caller holds; a mismatch means the
                // radio changed after the caller loaded it, and the method stops with
                // Err_TimeStamp instead of computing from stale data.
                bool compareTimeStamp = Utility.CompareTimeStamp(curDev.Timestamp, devList[0].RadioTimestamp);
                if (!compareTimeStamp)
                {
                    throw new LegacyCommonException(CommonErrorCode.Err_TimeStamp);
                }
                // The running maximum starts from the stored current codeplug version of the first
                // radio, not from the caller's copy.
                string maxstrCpVersion = curDev.CurrentCodeplug.CodeplugVersion;
                // The loop starts at 0, so the first radio is fetched and checked again and its
                // working firmware version also takes part in the comparison.
                for (int i = 0; i < devList.Count; i++)
                {
                    var dev = radioService.GetRadio(devList[i].ID.Value, true);
                    if (dev == null)
                    {
                        throw new LegacyCommonException(CommonErrorCode.ERR_RADIO_DATABASE_DATA_CANNOT_BE_NULL);
                    }
                    // Every radio in the list goes through the same missing-record and timestamp
                    // checks; the first failure throws and no partial result is returned.
                    if (!Utility.CompareTimeStamp(dev.Timestamp, devList[i].RadioTimestamp))
                    {
                        throw new LegacyCommonException(CommonErrorCode.Err_TimeStamp);
                    }

                    // Same first-character-skipping, culture-aware text comparison as in
                    // GetMaximumCpWorkingVer, applied to each radio's stored current codeplug
                    // version.
                    if (string.Compare(maxstrCpVersion.Substring(1), dev.CurrentCodeplug.CodeplugVersion.Substring(1), StringComparison.CurrentCulture) < 0)
                    {
                        maxstrCpVersion = dev.CurrentCodeplug.CodeplugVersion;
                    }

                    // The working codeplug's firmware version competes in the same comparison, so
                    // the result may be a firmware version string rather than a codeplug version.
                    // For example, with a current version "R01.05" and firmware "R01.07", "01.05"
                    // is less than "01.07", so "R01.07" becomes the maximum.
                    if (string.Compare(maxstrCpVersion.Substring(1), dev.WorkingCodeplug.FirmwareVersion.Substring(1), StringComparison.CurrentCulture) < 0)
                    {
                        maxstrCpVersion = dev.WorkingCodeplug.FirmwareVersion;
                    }
                }
                // Returns the highest string found across the current and firmware versions of all
                // listed radios.
                return maxstrCpVersion;
            }
            else
            {
                return string.Empty;
            }
        }



        /// <summary>
        /// Builds a minimal activity set: one selected, expanded home layout holding one empty
        /// panel, and one activity of the default type. Because the panel has no widgets,
        /// IsActivitySetValid reports this set as having all home layout panels empty until a
        /// widget is added.
        /// </summary>
        public static Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivitySet CreateBlankActivitySet()
        {
            Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivitySet activitySet = new Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivitySet();
            #region Create Home

            // The home layout starts expanded and selected; IsActivitySetChanged skips both flags,
            // so toggling them later does not count as a change.
            Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.HomeLayout homeLayout = new Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.HomeLayout();
            homeLayout.Expanded = true;
            homeLayout.Selected = true;
            homeLayout.Name = "Home Layout";

            homeLayout.LstHLPanel = new List<Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.HLPanel>();
            Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.HLPanel pane = new Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.HLPanel();
            // Height and page number are kept as strings; CreateScxmlFile does not read these
            // values and writes height "6" and the panel's list index instead.
            pane.height = "6";
            pane.pagenum = "0";
            pane.Name = "Panel 1";

            pane.Widgets = new List<Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.WidgetBase>();
            homeLayout.LstHLPanel.Add(pane);
            activitySet.HomeLayout = homeLayout;
            #endregion Create Home
            #region Create Activity
            Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.Activities activities = new Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.Activities();
            activities.Expanded = true;
            activities.Selected = false;
            activities.LstActivity = new List<Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.Activity>();
            Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.Activity actitiy = new Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.Activity();
            // The activity and the container's Initial use the same default type, so the SCXML
            // initial state points at this one activity.
            actitiy.state_id = WidgetsConstant.GetDefaultActivityType();
            activities.Initial = WidgetsConstant.GetDefaultActivityType();
            // Screen flags come from the panel setting for the default type's trigger string; if
            // no setting is found, the three screen fields stay at their defaults.
            Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivityPanelSetting setting = WidgetsConstant.GetAPSByActivityType(ActivityBuilderLibCommonService.GetEventTriggerDataString(actitiy.state_id));
            // Without this check a default type with no registered setting would throw here
            // instead of leaving the flags unset.
            if (setting != null)
            {
                actitiy.screen_focused = setting.Screen_focused;
                actitiy.screen_locked = setting.Screen_locked;
                actitiy.screen_show = setting.Screen_show;
            }
            // The display name comes from the UI string for the state id, while CreateScxmlFile
            // uses the data string of the same id as the XML state id.
            actitiy.Name = ActivityBuilderLib.ActivityBuilderLibCommonService.GetEventTriggerUIstring(actitiy.state_id);
            actitiy.Widgets = new List<Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.WidgetBase>();
            activities.LstActivity.Add(actitiy);
            activitySet.Activities = activities;

            #endregion Create Activity
            return activitySet;
        }

        /// <summary>
        /// Validates the home layout of the activity set.
        /// </summary>
        /// <param name="currentActivitySet">The current activity set.</param>
        /// <returns>
        /// The validation message, or an empty string if the activity set is valid.
        /// </returns>
        public static string IsActivitySetValid(ActivitySet currentActivitySet)
        {
            // Returns a "<invalid home set> : <reason>" message for the first failed check, or an
            // empty string when the layout is usable; the set itself must not be null.
            if (currentActivitySet.HomeLayout == null)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_Invalid_Home_Set + " : " + Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_Home_Layout_Missing;
            }

            if (currentActivitySet.HomeLayout.LstHLPanel == null)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_Invalid_Home_Set + " : " + Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_Home_Layout_Missing;
            }

            // A present but empty panel list gets its own message, separate from a missing layout
            // or missing list.
            if (!currentActivitySet.HomeLayout.LstHLPanel.Any())
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_Invalid_Home_Set + " : " + Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_No_Home_Layout_Panel;
            }

            // Counts panels with no widgets; each panel's Widgets list must be non-null or .Any()
            // throws.
            int emptyPanelCount = 0;
            for (int i = 0; i < currentActivitySet.HomeLayout.LstHLPanel.Count; i++)
            {
                // Each panel is checked in full; the loop does not stop early because the test
                // below needs the total.
                if (!currentActivitySet.HomeLayout.LstHLPanel[i].Widgets.Any())
                {
                    emptyPanelCount++;
                }
            }

            // Only a layout whose panels are all empty is rejected; for example 3 panels with 2
            // empty gives a count of 2, which differs from 3, so the set passes.
            if (emptyPanelCount == currentActivitySet.HomeLayout.LstHLPanel.Count)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_Invalid_Home_Set + " : "+ Pritatro.CommonCPS.ResourceRepository.Resources.RMC_TELTERA_All_Home_Layout_Panels_Are_Empty;
            }
            // An empty string, not null, signals a valid set to the caller.
            return "";
        }

        /// <summary>
        /// Compares the selected properties of the SCXML activity set.
        /// </summary>
        /// <param name="primaryActivitySet">The primary activity set.</param>
        /// <param name="currentActivitySet">The current activity set.</param>
        /// <returns><c>true</c> if [is activity set changed] [the specified primary activity set]; otherwise, <c>false</c>.</returns>
        public static bool IsActivitySetChanged(object primaryActivitySet, object currentActivitySet)
        {
            // Exactly one side being null counts as a change; both null falls through to the final
            // false.
            if ((primaryActivitySet == null && currentActivitySet != null)
                || (primaryActivitySet != null && currentActivitySet == null))
            {
                return true;
            }
            // Walks public properties by reflection and recurses into nested objects and lists, so
            // the same method compares the whole set, its layout, panels, activities and widgets.
            if (primaryActivitySet != null && currentActivitySet != null)
            {
                // Properties are read from each object's runtime type, so two sets of different
                // types with different property counts are treated as changed.
                PropertyInfo[] propsPrimary = primaryActivitySet.GetType().GetProperties();
                PropertyInfo[] currentProps = currentActivitySet.GetType().GetProperties();
                // A property-count mismatch, or missing property arrays, returns true through the
                // else branch below.
                if (propsPrimary != null && currentProps != null && propsPrimary.Length == currentProps.Length)
                {
                    for (int i = 0; i < propsPrimary.Length; i++)
                    {
                        object primaryPropertyValue = propsPrimary[i].GetValue(primaryActivitySet, null);
                        // Properties are paired by name, not by position, so a differing
                        // declaration order between the two types does not matter.
                        PropertyInfo currentPropertyInfo = currentProps.FirstOrDefault(c => c.Name == propsPrimary[i].Name);
                        // Selected and Expanded are UI state and are skipped, so only content
                        // differences count as changes.
                        if (currentPropertyInfo != null && currentPropertyInfo.Name != "Selected" && currentPropertyInfo.Name != "Expanded")
                        {
                            object currentPropertyValue = currentPropertyInfo.GetValue(currentActivitySet, null);
                            // A property null on one side only counts as a change; null on both
                            // sides is treated as equal.
                            if ((primaryPropertyValue == null && currentPropertyValue != null)
                                || (primaryPropertyValue != null && currentPropertyValue == null))
                            {
                                return true;
                            }
                            if (primaryPropertyValue != null && currentPropertyValue != null)
                            {
                                // Values of type bool are not compared at all, so a difference
                                // that lies only in a bool property is not reported as a change.
                                if (!(primaryPropertyValue is bool))
                                {                                    
                                    if (primaryPropertyValue is IEnumerable)
                                    {
                                        // Strings are IEnumerable too, so they are caught here
                                        // first and compared as whole text rather than character
                                        // by character through recursion.
                                        if (primaryPropertyValue is string)
                                        {
                                            if (primaryPropertyValue.ToString() != currentPropertyValue.ToString())
                                            {
                                                return true;
                                            }
                                        }
                                        else if (primaryPropertyValue is List<HLPanel> || currentPropertyValue is List<HLPanel>)
                                        {
                                            // Panel lists of different lengths are a change; equal
                                            // lengths are compared pairwise by recursing into each
                                            // panel.
                                            if (((List<HLPanel>)primaryPropertyValue).Count != ((List<HLPanel>)currentPropertyValue).Count)
                                            {
                                                return true;
                                            }
                                            // Enumerators walk both lists in step; the loop ends
                                            // when either runs out, which after the count check
                                            // means both do.
                                            IEnumerator primaryPanels = ((IEnumerable)primaryPropertyValue).GetEnumerator();
                                            IEnumerator currentPanels = ((IEnumerable)currentPropertyValue).GetEnumerator();
                                            // The first differing element ends the whole
                                            // comparison with true.
                                            while (primaryPanels.MoveNext() && currentPanels.MoveNext())
                                            {
                                                if (IsActivitySetChanged(primaryPanels.Current, currentPanels.Current))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                        else if (primaryPropertyValue is List<Activity> || currentPropertyValue is List<Activity>)
                                        {
                                            // Activity lists follow the same rule: a count
                                            // difference is a change, otherwise each activity pair
                                            // is compared recursively.
                                            if (((List<Activity>)primaryPropertyValue).Count != ((List<Activity>)currentPropertyValue).Count)
                                            {
                                                return true;
                                            }
                                            IEnumerator primaryItems = ((IEnumerable)primaryPropertyValue).GetEnumerator();
                                            IEnumerator currentItems = ((IEnumerable)currentPropertyValue).GetEnumerator();
                                            while (primaryItems.MoveNext() && currentItems.MoveNext())
                                            {
                                                if (IsActivitySetChanged(primaryItems.Current, currentItems.Current))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                        else if (primaryPropertyValue is List<WidgetBase> || currentPropertyValue is List<WidgetBase>)
                                        {
                                            // Widget lists use the same count-then-pairwise rule,
                                            // recursing into each widget's properties.
                                            if (((List<WidgetBase>)primaryPropertyValue).Count != ((List<WidgetBase>)currentPropertyValue).Count)
                                            {
                                                return true;
                                            }
                                            IEnumerator primaryItems = ((IEnumerable)primaryPropertyValue).GetEnumerator();
                                            IEnumerator currentItems = ((IEnumerable)currentPropertyValue).GetEnumerator();
                                            while (primaryItems.MoveNext() && currentItems.MoveNext())
                                            {
                                                if (IsActivitySetChanged(primaryItems.Current, currentItems.Current))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (primaryPropertyValue is PropertyChangedEventHandler)
                                            {
                                                return false;
                                            }
                                            // Any other sequence is compared pairwise up to the
                                            // shorter length without a count check, so extra
                                            // trailing items on either side are not seen.
                                            IEnumerator primaryItems = ((IEnumerable)primaryPropertyValue).GetEnumerator();
                                            IEnumerator currentItems = ((IEnumerable)currentPropertyValue).GetEnumerator();
                                            while (primaryItems.MoveNext() && currentItems.MoveNext())
                                            {
                                                if (IsActivitySetChanged(primaryItems.Current, currentItems.Current))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                    else if (primaryPropertyValue is double
                                        || primaryPropertyValue is int
                                        || primaryPropertyValue is WidgetItemType
                                        || primaryPropertyValue is WidgetType
                                        || primaryPropertyValue is MapItemType)
                                    {
                                        // Numbers and the widget and map enums compare by their
                                        // string form; for example the int 2 and the int 3 give
                                        // "2" and "3", which differ, so the result is true.
                                        if (primaryPropertyValue.ToString() != currentPropertyValue.ToString())
                                        {
                                            return true;
                                        }
                                    }
                                    else if (IsActivitySetChanged(primaryPropertyValue, currentPropertyValue))
                                    {
                                        // Any other non-null object is compared by recursing into
                                        // its own properties.
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the property sets of the two objects differ in count, which is
                    // treated as a change.
                    return true;
                }
            }
            // Both null, or every compared property equal, means no change.
            return false;
        }

        /// <summary>
        /// Creates the jar folder.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        public static void CreateJarFolder(string folderPath)
        {
            // The target path is folderPath/mhxconf/META-INF/MANIFEST.MF.
            string anyPathStringMhxConf = Path.Combine(folderPath, "mhxconf");
            anyPathStringMhxConf = Path.Combine(anyPathStringMhxConf, "META-INF");
            // CreateDirectory creates every missing folder on the path and does nothing when it
            // already exists.
            System.IO.Directory.CreateDirectory(anyPathStringMhxConf);
            string anyPathStringFileMHJMainifest = @"MANIFEST.MF";
            anyPathStringMhxConf = Path.Combine(anyPathStringMhxConf, anyPathStringFileMHJMainifest);

            // An existing manifest is removed first so the new file holds only the lines written
            // below.
            if (File.Exists(anyPathStringMhxConf))
            {
                File.Delete(anyPathStringMhxConf);
            }

            // Disposing the FileStream closes the file; the writer is not disposed, so the Flush
            // below is what pushes its buffered text to disk first.
            using (FileStream oFileStream = File.Create(anyPathStringMhxConf))
            {
                // The writer uses StreamWriter's default encoding, and WriteLine ends each line
                // with Environment.NewLine.
                StreamWriter oStream = new StreamWriter(oFileStream);
                oStream.WriteLine("Manifest-Version: 1.0");
                oStream.WriteLine("Created-By: 1.7.0_67 (Oracle Corporation)");
                // Without this flush the two lines would stay in the writer's buffer and the file
                // would be closed empty.
                oStream.Flush();
            }
        }

        /// <summary>
        /// Creates the SCXML file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="CurrentActivitySet">The current activity set.</param>
        public static void CreateScxmlFile(string filePath, Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivitySet CurrentActivitySet)
        {
            // Builds the SCXML document in memory and saves it to filePath, overwriting any file
            // there. The set is changed on the way: empty activity events are filled and every
            // activity's transitions are rebuilt.
            XmlDocument document = new XmlDocument();
            XmlElement scxml = document.CreateElement("scxml");
            scxml.SetAttribute("initial", "p");
            scxml.SetAttribute("version", "0.9");
            scxml.SetAttribute("xmlns", "http://www.w3.org/2005/07/scxml");
            // The root scxml names state "p" as initial; the parallel element created below
            // carries that id.
            document.AppendChild(scxml);//append scxml element to root
            // This top-level datamodel holds the permitted-events data and is appended to the root
            // only at the end, before the parallel block, so it comes first in the output.
            XmlNode dataModelElementTemp = document.CreateElement("datamodel");
            XmlElement dataElementPermit = document.CreateElement("data");
            dataElementPermit.SetAttribute("name", "eventsPermit");
            dataElementPermit.SetAttribute("xmlns", "http://www.w3.org/2005/07/scxml");
            XmlElement eventsElement = document.CreateElement("events");
            eventsElement.SetAttribute("xmlns", "");
            // The eventset text stays empty when the set has no activity list.
            XmlElement eventSetStringElement = document.CreateElement("eventset");
            eventSetStringElement.InnerText = "";
            // Must run before the event string is built, so activities that had no event get one
            // and appear in the eventset.
            GenerateEventForEachActivity(CurrentActivitySet);
            if (CurrentActivitySet != null && CurrentActivitySet.Activities != null && CurrentActivitySet.Activities.LstActivity != null)
            {
                string eventStirng = "";
                foreach (Activity activity in CurrentActivitySet.Activities.LstActivity)
                {
                    // Each event is followed by a semicolon, including the last; events "a" and
                    // "b" give "a;b;".
                    eventStirng = eventStirng + activity._Event + ";";
                }
                eventSetStringElement.InnerText = eventStirng;
            }
            eventsElement.AppendChild(eventSetStringElement);
            dataElementPermit.AppendChild(eventsElement);
            dataModelElementTemp.AppendChild(dataElementPermit);
            // The parallel element "p" holds the base home-screen state and, when activities
            // exist, the activity state group.
            XmlElement parallelElement = document.CreateElement("parallel");
            parallelElement.SetAttribute("id", "p");
            XmlElement stateElementBase = document.CreateElement("state");
            stateElementBase.SetAttribute("id", "base");
            parallelElement.AppendChild(stateElementBase);
            // The base state's datamodel carries one data element with a screen per home-layout
            // panel.
            XmlElement dataModelElement = document.CreateElement("datamodel");
            stateElementBase.AppendChild(dataModelElement);
            XmlElement dataElement = document.CreateElement("data");
            dataElement.SetAttribute("xmlns", "http://www.w3.org/2005/07/scxml");
            dataElement.InnerText = "";
            // Only HomeLayout is null-checked; its panel list must be non-null when the layout
            // exists.
            if (CurrentActivitySet != null && CurrentActivitySet.HomeLayout != null)
            {
                for (int i = 0; i < CurrentActivitySet.HomeLayout.LstHLPanel.Count; i++)
                {
                    XmlElement screenElement = document.CreateElement("screen");
                    // Height is always written as "6", whatever the panel's own height value.
                    screenElement.SetAttribute("height", "6");
                    // Pagenum is the panel's list position, so panels are numbered 0, 1, 2… in
                    // order regardless of their stored pagenum.
                    screenElement.SetAttribute("pagenum", i.ToString(CultureInfo.CurrentCulture));
                    screenElement.SetAttribute("xmlns", "");
                    if (CurrentActivitySet.HomeLayout.LstHLPanel[i].Widgets != null)
                    {
                        for (int j = 0; j < CurrentActivitySet.HomeLayout.LstHLPanel[i].Widgets.Count; j++)
                        {
                            WidgetBase item = CurrentActivitySet.HomeLayout.LstHLPanel[i].Widgets[j];
                            if (item is AppWidget)
                            {
                                // The element name is the lower-cased enum member name, for
                                // example "appwidget".
                                XmlElement element = document.CreateElement(WidgetType.AppWidget.ToString().ToLower(CultureInfo.CurrentCulture));
                                AppWidget appWidget = item as AppWidget;
                                var parser = new ScxmlParser();
                                // Package and class names are looked up from the widget item type
                                // together with its span, so the same item type can map to
                                // different classes at different sizes.
                                string classString = parser.GetClassNameByWidgetItemTypeAndSize(appWidget.WidgetItemType, appWidget.SpanX, appWidget.SpanY);
                                string packageString = parser.GetPackageNameByWidgetItemTypeAndSize(appWidget.WidgetItemType, appWidget.SpanX, appWidget.SpanY);
                                element.SetAttribute("packageName", packageString);
                                element.SetAttribute("className", classString);
                                element.SetAttribute("spanX", appWidget.SpanX.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("spanY", appWidget.SpanY.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("x", appWidget.X.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("y", appWidget.Y.ToString(CultureInfo.CurrentCulture));
                                element.InnerText = "";

                                screenElement.AppendChild(element);
                            }
                            else if (item is WebKitWidget)
                            {
                                // Web widgets write their URL as given.
                                WebKitWidget webKitWidget = item as WebKitWidget;
                                XmlElement element = document.CreateElement(WidgetType.WebKitWidget.ToString().ToLower(CultureInfo.CurrentCulture));
                                element.SetAttribute("url", webKitWidget.Url);
                                element.SetAttribute("spanX", webKitWidget.SpanX.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("spanY", webKitWidget.SpanY.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("x", webKitWidget.X.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("y", webKitWidget.Y.ToString(CultureInfo.CurrentCulture));
                                element.InnerText = "";

                                screenElement.AppendChild(element);
                            }
                            else if (item is MapWidget)
                            {
                                MapWidget mapWidget = item as MapWidget;
                                var parser = new ScxmlParser();
                                XmlElement element = document.CreateElement(WidgetType.MapWidget.ToString().ToLower(CultureInfo.CurrentCulture));
                                // A map widget whose type is None gets no type attribute.
                                if (mapWidget.MapType != MapItemType.None)
                                {
                                    element.SetAttribute("type", parser.GetMapTypeByMapItemType(mapWidget.MapType));
                                }
                                element.SetAttribute("spanX", mapWidget.SpanX.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("spanY", mapWidget.SpanY.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("x", mapWidget.X.ToString(CultureInfo.CurrentCulture));
                                element.SetAttribute("y", mapWidget.Y.ToString(CultureInfo.CurrentCulture));

                                element.InnerText = "";

                                screenElement.AppendChild(element);
                            }
                        }
                    }
                    // Each panel's screen is appended even when it has no widgets, so the page
                    // count in the output matches the panel count.
                    dataElement.AppendChild(screenElement);
                }
            }
            dataModelElement.AppendChild(dataElement);
            // The activity state group is written only when the set has an Activities container;
            // otherwise the parallel block holds just the base state.
            if (CurrentActivitySet != null && CurrentActivitySet.Activities != null)
            {
                XmlElement stateElement = document.CreateElement("state");
                // The group's id is the container's Name as it stands.
                stateElement.SetAttribute("id", CurrentActivitySet.Activities.Name);
                // The group's initial attribute uses the same data-string conversion as the child
                // state ids, so it names one of the child states when Initial matches an activity.
                stateElement.SetAttribute("initial", ActivityBuilderLibCommonService.GetEventTriggerDataString(CurrentActivitySet.Activities.Initial));
                if (CurrentActivitySet != null && CurrentActivitySet.Activities != null && CurrentActivitySet.Activities.LstActivity != null)
                {
                    // Replaces every activity's Transitions before they are written, so any
                    // transitions set earlier are discarded.
                    GenerateTransitionsForEachActivity(CurrentActivitySet);
                    foreach (Activity act in CurrentActivitySet.Activities.LstActivity)
                    {
                        XmlElement activityStateElement = document.CreateElement("state");
                        // Child state ids are the data-string form of each activity's state id;
                        // the transition targets built for them use the same form.
                        activityStateElement.SetAttribute("id", ActivityBuilderLibCommonService.GetEventTriggerDataString(act.state_id));
                        stateElement.AppendChild(activityStateElement);
                        XmlElement activityDataModelElement = document.CreateElement("datamodel");
                        activityStateElement.AppendChild(activityDataModelElement);
                        XmlElement activityDataElement = document.CreateElement("data");
                        activityDataElement.SetAttribute("xmlns", "http://www.w3.org/2005/07/scxml");
                        activityDataElement.InnerText = "";
                        activityDataModelElement.AppendChild(activityDataElement);
                        XmlElement activityScreenElement = document.CreateElement("screen");
                        // Screen flags are written as stored; priority is written only when it is
                        // non-empty.
                        activityScreenElement.SetAttribute("focused", act.screen_focused);
                        activityScreenElement.SetAttribute("show", act.screen_show);
                        activityScreenElement.SetAttribute("locked", act.screen_locked);
                        // A null or empty priority leaves the attribute out rather than writing an
                        // empty value.
                        if (!string.IsNullOrEmpty(act.screen_priority))
                        {
                            activityScreenElement.SetAttribute("priority", act.screen_priority);
                        }
                        activityScreenElement.SetAttribute("xmlns", "");
                        if (act.Widgets != null)
                        {
                            for (int j = 0; j < act.Widgets.Count; j++)
                            {
                                WidgetBase item = act.Widgets[j];

                                if (item is AppWidget)
                                {
                                    XmlElement element = document.CreateElement(WidgetType.AppWidget.ToString().ToLower(CultureInfo.CurrentCulture));
                                    AppWidget appWidget = item as AppWidget;

                                    var parser = new ScxmlParser();
                                    string classString = parser.GetClassNameByWidgetItemTypeAndSize(appWidget.WidgetItemType, appWidget.SpanX, appWidget.SpanY);
                                    string packageString = parser.GetPackageNameByWidgetItemTypeAndSize(appWidget.WidgetItemType, appWidget.SpanX, appWidget.SpanY);
                                    element.SetAttribute("packageName", packageString);
                                    element.SetAttribute("className", classString);
                                    element.SetAttribute("spanX", appWidget.SpanX.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("spanY", appWidget.SpanY.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("x", appWidget.X.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("y", appWidget.Y.ToString(CultureInfo.CurrentCulture));
                                    element.InnerText = "";

                                    activityScreenElement.AppendChild(element);
                                }
                                else if (item is WebKitWidget)
                                {
                                    WebKitWidget webKitWidget = item as WebKitWidget;
                                    XmlElement element = document.CreateElement(WidgetType.WebKitWidget.ToString().ToLower(CultureInfo.CurrentCulture));
                                    element.SetAttribute("url", webKitWidget.Url);
                                    element.SetAttribute("spanX", webKitWidget.SpanX.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("spanY", webKitWidget.SpanY.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("x", webKitWidget.X.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("y", webKitWidget.Y.ToString(CultureInfo.CurrentCulture));
                                    element.InnerText = "";

                                    activityScreenElement.AppendChild(element);
                                }
                                else if (item is MapWidget)
                                {
                                    MapWidget mapWidget = item as MapWidget;
                                    var parser = new ScxmlParser();
                                    XmlElement element = document.CreateElement(WidgetType.MapWidget.ToString().ToLower(CultureInfo.CurrentCulture));
                                    if (mapWidget.MapType != MapItemType.None)
                                    {
                                        element.SetAttribute("type", parser.GetMapTypeByMapItemType(mapWidget.MapType));
                                    }
                                    element.SetAttribute("spanX", mapWidget.SpanX.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("spanY", mapWidget.SpanY.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("x", mapWidget.X.ToString(CultureInfo.CurrentCulture));
                                    element.SetAttribute("y", mapWidget.Y.ToString(CultureInfo.CurrentCulture));
                                    element.InnerText = "";

                                    activityScreenElement.AppendChild(element);
                                }
                            }
                        }
                        activityDataElement.AppendChild(activityScreenElement);

                        // Each transition becomes a transition element inside its activity's
                        // state, after the datamodel.
                        if (act.Transitions != null)
                        {
                            foreach (Transition tran in act.Transitions)
                            {
                                XmlElement element = document.CreateElement("transition");
                                element.SetAttribute("event", tran._Event);
                                element.SetAttribute("target", tran.Target);
                                element.InnerText = "";
                                activityStateElement.AppendChild(element);
                            }
                        }
                    }
                }
                // The activity group is added after the base state, so it follows base inside the
                // parallel element.
                parallelElement.AppendChild(stateElement);
            }
            // The datamodel is appended before the parallel element, fixing their order under the
            // root.
            scxml.AppendChild(dataModelElementTemp);
            scxml.AppendChild(parallelElement);
            // XmlDocument.Save writes to the path, replacing an existing file.
            document.Save(filePath);
        }

        /// <summary>
        /// Generates the transitions for each activity.
        /// </summary>
        /// <param name="CurrentActivitySet">The current activity set.</param>
        private static void GenerateTransitionsForEachActivity(Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivitySet CurrentActivitySet)
        {
            // Gives each activity a transition to every other activity whose state id differs,
            // using that target's activity event; for activities A, B and C, A gets transitions to
            // B and C.
            if (CurrentActivitySet != null && CurrentActivitySet.Activities != null && CurrentActivitySet.Activities.LstActivity != null)
            {
                foreach (Activity activity in CurrentActivitySet.Activities.LstActivity)
                {
                    // Transitions are rebuilt from scratch on every call, so repeated calls do not
                    // pile up duplicates.
                    activity.Transitions = new List<Transition>();
                    foreach (Activity act in CurrentActivitySet.Activities.LstActivity)
                    {
                        // Activities that share a state id, including the activity itself, are
                        // skipped, so no transition links two states with the same id.
                        if (activity.state_id != act.state_id)//Generate Transition
                        {
                            // The event comes from the target's type, so every transition into a
                            // given activity carries the same event name.
                            string tran = WidgetsConstant.GetActivityEventByActivityType(ActivityBuilderLibCommonService.GetEventTriggerDataString(act.state_id));
                            Transition appTran = new Transition { _Event = tran, Target = ActivityBuilderLibCommonService.GetEventTriggerDataString(act.state_id) };
                            activity.Transitions.Add(appTran);
                        }
                    }
                    // An activity with no other target, such as the only activity in the set, gets
                    // a transition to itself so its state is never written without one.
                    if (!activity.Transitions.Any())
                    {
                        Transition imageTran = new Transition { Target = ActivityBuilderLibCommonService.GetEventTriggerDataString(activity.state_id), _Event = WidgetsConstant.GetActivityEventByActivityType(ActivityBuilderLibCommonService.GetEventTriggerDataString(activity.state_id)) };
                        activity.Transitions.Add(imageTran);
                    }
                }
            }
        }

        /// <summary>
        /// Generates the event for each activity.
        /// </summary>
        /// <param name="CurrentActivitySet">The current activity set.</param>
        private static void GenerateEventForEachActivity(Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib.ActivitySet CurrentActivitySet)
        {

            // Fills in an event and target for each activity whose event is empty; activities that
            // already have an event keep both their event and target unchanged.
            if (CurrentActivitySet != null && CurrentActivitySet.Activities != null && CurrentActivitySet.Activities.LstActivity != null)
            {
                foreach (Activity activity in CurrentActivitySet.Activities.LstActivity)
                {
                    // Both null and "" count as missing.
                    if (string.IsNullOrEmpty(activity._Event))
                    {
                        // The event is looked up from the activity's state id, and Target is set
                        // to the same state id.
                        activity._Event = WidgetsConstant.GetActivityEventByActivityType(activity.state_id);
                        activity.Target = activity.state_id;

                    }
                }
            }
        }

    }
}
