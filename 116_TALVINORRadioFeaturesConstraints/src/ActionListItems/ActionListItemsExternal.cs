/*
 * Checks a proposed action-list item value against other device settings. Each of the three static
 * predicates takes the node and the candidate value. When the value is one specific item key that
 * a related setting rules out, the predicate raises an error code on the node and returns false.
 * Every other value returns true. The settings read are the network fields, the voice announcement
 * fields and the device's WiFi capability.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints;
using static TALVINOR.RadioFeatures.Utility.DeviceRelatedUtil;
using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.ActionListItems
{
    [ConstraintSettingClass("ActionListItems", ConstraintLevel.External)]
    public static class ActionListItemsExternal
    {
        /// <summary>
        /// [PCR-5821]Action List appears when Network Discovery is enabled 
        /// even if scan list disables Permanent Discoverable
        /// </summary>
        [HostNode("Valid_ItemValue", "ALSF_CPV")]
        [ReferSet("Network")]
        public static bool Feature_ValidItemValue(INode self, string value)
        {
            // The value is only checked when the network fields report PermanentDiscoverable as
            // set; otherwise every value is accepted here.
            if (self.CreateNetworkFields().PermanentDiscoverable)
            {
                if (value == ALSF_CPV_Lov.BLUTTHHEADAUDSWCH.Key)
                {
                    // The error code is raised on the node before returning, because the false
                    // result alone carries no reason.
                    self.SendInvalidError(CPSErrorCodes.RXN_BLUETOOTHSECURITY_NEED_SET_PERMANENTDISCOVERABLE);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// PCR_00011562 Create ActionList item Replay TTS msg.
        /// </summary>
        [HostNode("Valid_ItemValue", "ALSF_CPV")]
        [ReferSet("VoiceAnnouncement")]
        public static bool ActionList_ReplayTexttoSpeechMessage_Valid(INode self, string value)
        {
            var final = self.CreateVoiceAnnouncementFields();
            // Both conditions must hold. For example, REPLAYTTSMSG passes when the announcement
            // type is TTS, and any other item passes whatever the type.
            if (final.GetAnnouncementType() != VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key &&
                value == ALSF_CPV_Lov.REPLAYTTSMSG.Key)
            {
                self.SendInvalidError(CPSErrorCodes.RXN_ACTIONLIST_REPLAYTTSMSG_NEED_TTS_ANNOUNCEMENT);
                return false;
            }
            return true;
        }

        /// <summary>
        /// [PCR-5209]Do not popup the ActionListItem of WiFi ON/OFF except for CP12 and R56
        /// </summary>
        [HostNode("Valid_ItemValue", "ALSF_CPV")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.DM5600)]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO_MCD5000, Version = "11.00.00")]
        public static bool ActionList_TOGGLEWIFIONOFF_Valid(INode self, string value)
        {
            // The key comparison comes first, so with && short-circuiting the WiFi capability
            // lookup only runs for the TOGGLEWIFIONOFF key.
            if (value == ALSF_CPV_Lov.TOGGLEWIFIONOFF.Key && !DeviceRelatedUtil.GetWiFiCapable(self))
            {
                self.SendInvalidError(CPSErrorCodes.RXN_ACTIONLIST_ONLY_WIFI_PRODUCT);
                return false;
            }
            return true;
        }
    }
}
