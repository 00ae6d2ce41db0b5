/*
 * Holds conventional-personality rules for radio-wide fields, each static method bound by HostNode
 * to a rule kind and field code. Most rules read one setting, through a fields handler or the
 * first record of a top-level set, and turn it into an editable or visible answer. Others depend
 * on the virtual radio model and on the type of channel that holds the field. The signaling-system
 * rule returns a filtered copy of the field's reference set types. The phone-gateway rule rejects
 * values that conflict with the pre-call setting.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality")]
    public static class RadioWide
    {
        #region General Settings Editable/Invasible

        [HostNode("Editable", "CP_BUSYLEDEN")]
        [ReferSet("GeneralSettings")]
        public static bool CP_BUSYLEDEN_Editable(INode self)
        {
            // The LED and tone fields lock while the matching disable-all setting is on, because
            // each rule returns the negation of that setting.
            return !FieldsHandlerCreatorExtension.CreateGeneralSettingsFields(self).DisableAllLEDsEnabled();
        }

        [HostNode("Editable", "CP_EMACKALERTEN")]
        [ReferSet("GeneralSettings")]
        public static bool CP_EMACKALERTEN_Editable(INode self)
        {
            return !FieldsHandlerCreatorExtension.CreateGeneralSettingsFields(self).DisableAllTonesEnabled();
        }

        #endregion

        #region TEXT MESSAGE FEATURE SUPPORT/UNSUPPORT CP-1667

        [ProductCPVersion(Product = ProductFamily.CP)]
        [HostNode("Editable", "CP_TEXTMESSAGETYPE")]
        [HostNode("Visible", "CP_TEXTMESSAGETYPE")]
        [HostNode("Applicable", "CP_TEXTMESSAGETYPE")]
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        public static bool TextMessage_Par_Visible(INode self)
        {
            var virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // One method serves the Editable, Visible and Applicable kinds. Models outside the two
            // checked families always pass. For those families the answer depends on text-message
            // capability, so a matching model without it returns false.
            return (!(DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) || DeviceRelatedUtil.IsParadiseTierA(virtualRadioModel))
                || DeviceRelatedUtil.GetTextMsgCapable(self));
        }

        #endregion

        #region CP-9387 DIP, Remove MDC Signaling Type According To Channel

        [HostNode("RefeSetTypeList", "CP_TXSIGSYSIT")]
        [HostNode("RefeSetTypeList", "CP_RXSIGSYSIT")]
        [ReferSet("VirtualRadioModel"), ProductCPVersion(Product = ProductFamily.DIP)]
        public static IList<string> ReferSetTypeList_ParLgt_SignalingSystem(INode self)
        {
            var radioField = self.Cast<IRefField>();
            // Works on a new list filled from AvaiRefSetTypeLstOriginal, so the removals below
            // leave that collection unchanged. Take SignalingSystems, MDCSystems and
            // QuikCallIISystems as the input. An analog channel keeps MDCSystems and
            // QuikCallIISystems, or only MDCSystems for the model tested below. Any other channel
            // keeps only SignalingSystems. Remove does nothing for names that are absent.
            var refSetType = new List<string>();
            refSetType.AddRange(radioField.AvaiRefSetTypeLstOriginal);
            if (radioField.IsInAnalogChannel())
            {
                refSetType.Remove("SignalingSystems");
                if (DeviceRelatedUtil.IsAnyBermuda(DeviceRelatedUtil.GetVirtualRadioModelSet(self)))
                {
                    refSetType.Remove("QuikCallIISystems");
                    return refSetType;
                }
            }
            else
            {
                refSetType.Remove("MDCSystems");
                refSetType.Remove("QuikCallIISystems");
            }
            return refSetType;
        }

        #endregion

        #region Senor Data Symbology

        [HostNode("Editable", "CP_SENSORENABLE")]
        [ReferSet("SensorSettings")]
        [ProductCPVersion(Product = ProductFamily.CP)]
        public static bool SensorDataEnable_Editable(INode self)
        {
            var sideBtnRec = self.GetFirstRecordOfTopLevel("SensorSettings");
            var sensorFeatureBool = sideBtnRec.GetChildNotNull<IBoolField>("SURC_SENSORFEATUREENABLE");
            // Editable follows the sensor feature flag in the SensorSettings record, as judged by
            // IsBoolFieldEnabled.
            return sensorFeatureBool.IsBoolFieldEnabled();
        }

        #endregion

        #region STUBBY UI

        [HostNode("Visible", "LBL_CP_STUBBYANTENNA")]
        [HostNode("Applicable", "LBL_CP_STUBBYANTENNA")]
        [ReferSet("VirtualRadioModel")]
        public static bool LBL_CP_STUBBYANTENNA_Visible(INode self)
        {
            var field = self.Cast<IField>();
            var virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // For the first model family the label shows in either of the two channel types, which
            // are combined as flags. For the second family it shows only in digital channels.
            // Every other model returns false.
            if (DeviceRelatedUtil.IsMalta(virtualRadioModel))
            {
                return field.IsInChannel(ChannelTypes.AnalogConv | ChannelTypes.FourCharCAI);
            }
            return DeviceRelatedUtil.IsAnyTonga(virtualRadioModel) && field.IsInDigitalChannel();
        }

        #endregion

        #region PhoneGateway

        [HostNode("Valid_ItemValue", "CP_PHONEGWEN")]
        [ReferSet("PhoneSystem")]
        public static bool PhoneGateway_Valid(INode self, string value)
        {
            var selfField = self.Cast<IField>();
            var isPrecallEnabled = self.CreatePhoneSystemFields().PreCallEnabled();

            // These checks apply only in digital channels; in other channels every value passes.
            // With pre-call enabled, SLOT1AND2 is refused. Without pre-call, the two
            // pre-configured variants are refused.
            if (selfField.IsInDigitalChannel() && isPrecallEnabled && (value == CP_PHONEGWEN_Lov.SLOT1AND2.Key))
            {
                self.SendInvalidError(CPSErrorCodes.PhoneGatewayCurrentValueSelectionWithPreCallEnabled);
                return false;
            }

            if (selfField.IsInDigitalChannel() && !isPrecallEnabled && (
                    value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF1.Key ||
                    value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF2.Key))
            {
                self.SendInvalidError(CPSErrorCodes.PhoneGatewayCurrentValueSelectionWithPreCallNone);
                return false;
            }

            return true;
        }

        #endregion

        #region VA

        [HostNode("Editable", "CP_CVFNLITEM")]
        [ReferSet("VoiceAnnouncement"), ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static bool VoiceAnnouncementFile_edit(INode self)
        {
            var handle = self.CreateVoiceAnnouncementFields();
            var records = handle.GetListItems();

            // The list-items set is optional, so a null result counts as having no items. The file
            // is editable only when items exist and the announcement type is empty or equals the
            // VA key. For example, items with any other type return false.
            var enabled = (records != null && records.Any());
            var selecteddType = handle.GetAnnouncementType();
            if (!string.IsNullOrEmpty(selecteddType) && selecteddType.NotEqualsOrdinal(VAC_ANNOUNCEMENTTYPE_Lov.VA.Key))
            {
                enabled = false;
            }

            return enabled;
        }

        #endregion

        #region PAR CP-11117 CP-11121

        [HostNode("Editable", "CP_TRANSMITINTERRUPTTYPE")]
        [ReferSet("VirtualRadioOptions")]
        public static bool CP_TRANSMITINTERRUPTTYPE_Editable(INode self)
        {
            // Editable follows the DMRStandardTIEnabled flag of the virtual radio options.
            return self.CreateVirtualOptionsFields().DMRStandardTIEnabled;
        }

        #endregion
    }
}
