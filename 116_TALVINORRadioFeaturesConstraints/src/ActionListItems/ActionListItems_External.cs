/*
 * Validates a proposed action list item value against settings stored elsewhere in the codeplug.
 * Each validator reads the first record of the top-level record set named in its ReferSet
 * attribute. It rejects one specific list value when a condition on that record does not hold,
 * reporting the error through SendInvalidError and returning false. Every other value passes with
 * true.
 */
using System;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using CommonError = BL.Core.Interface.CPSErrorCodes;

namespace TALVINOR.RadioFeatures.Constraints.ActionListItems
{
    [ConstraintSettingClass("ActionListItems", ConstraintLevel.External)]
    public static class ActionListItems_External
    {
        #region "Feature"

        [HostNode("Valid_ItemValue", "ALSF_CPV")]
        [ReferSet("Network")]
        public static bool Feature_ValidItemValue(INode self, string value)
        {
            // Takes the first record of the "Network" set, so at least one record must exist
            // there.
            var network = (self as INodePath).GetRecSetOfTopLevel("Network")[0];

            var isAdvertisingEnabled = (network.GetField("SURC_BTPERMANENTDISCOVERABLEENABLE") as IBoolField).Value;
            // Rejection needs both conditions: with the permanent-discoverable flag false, even
            // BLUTTHHEADAUDSWCH is accepted.
            if (isAdvertisingEnabled && value == ALSF_CPV_Lov.BLUTTHHEADAUDSWCH.Key)
            {
                self.SendInvalidError(CommonError.ACTION_LIST_ITEMS_BLH_ENABLED);
                return false;
            }

            return true;
        }

        #endregion

        #region "Voice Annoucement"

        [HostNode("Valid_ItemValue", "ALSF_CPV")]
        [ReferSet(VoiceAnnouncement_Const.VoiceAnnouncementRecSetName)]
        public static bool ActionList_ReplayTexttoSpeechMessage_Valid(INode self, string value)
        {
            var voiceAnnouncementRec = (self as INodePath).GetRecSetOfTopLevel
                (VoiceAnnouncement_Const.VoiceAnnouncementRecSetName)[0];
            // Any announcement type other than TTS makes REPLAYTTSMSG invalid, while all other
            // item values pass regardless of the type.
            if ((voiceAnnouncementRec.GetField("VAC_ANNOUNCEMENTTYPE") as IListField).Value !=
                VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key && value == ALSF_CPV_Lov.REPLAYTTSMSG.Key)
            {
                self.SendInvalidError(CommonError.ACTIONLIST_REPTTS_CAN_NOT_BE_ADDED);
                return false;
            }
            return true;
        }

        #endregion "Voice Annoucement"

        #region "WiFi on/off"

        [ProductCPVersion(Product = ProductFamily.IP380, Version = VerConst.V11_00_00)]
        [HostNode("Valid_ItemValue", "ALSF_CPV")]
        [ReferSet("Radios")]
        public static bool ActionList_TOGGLEWIFIONOFF_Valid(INode self, string value)
        {
            // The Radios set is only read for the toggle value, so other values return true
            // without touching it.
            if (value == ALSF_CPV_Lov.TOGGLEWIFIONOFF.Key)
            {
                var deviceRecSet = (self as INodePath).GetRecSetOfTopLevel("Radios");
                var recordRadio = deviceRecSet[0];
                // The decision rests on DeviceRelatedUtil.GetWiFiCapable applied to the first
                // radio record.
                if (!DeviceRelatedUtil.GetWiFiCapable(recordRadio))
                {
                    self.SendInvalidError(CommonError.ACTION_LIST_ITEMS_WIFI_CAPABLE);
                    return false;
                }
            }
            return true;
        }
        #endregion "WiFi on/off"
    }
}
