using System;
using System.Collections.Generic;

using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    /// <summary> Constraint setting class for Repeater PCR constraints. </summary>
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.RCDML3)]
    public static class Repeater
    {
        /// <summary> Judge if the field is visible. </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP </param>
        /// <returns> true: This field is visible </returns>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "CP_S1SCF")]
        [HostNode("Visible", "CP_S2SCF")]
        [HostNode("Visible", "CP_S1SCHGPSSLTEN")]
        [HostNode("Visible", "CP_S2SCHGPSSLTEN")]
        [HostNode("Visible", "CP_S2SCHGPSPRWDRSV")]
        [HostNode("Visible", "CP_S1SCHGPSPRWDRSV")]
        [HostNode("Applicable", "CP_S1SCF")]
        [HostNode("Applicable", "CP_S2SCF")]
        [HostNode("Applicable", "CP_S1SCHGPSSLTEN")]
        [HostNode("Applicable", "CP_S2SCHGPSSLTEN")]
        [HostNode("Applicable", "CP_S2SCHGPSPRWDRSV")]
        [HostNode("Applicable", "CP_S1SCHGPSPRWDRSV")]
        public static bool Slot1_FlashSize_Visible(INode self)
        {
            // Hidden only when both hold: an 8M repeater and a field inside an LCP data channel.
            // Any other repeater size, or a non-data channel, keeps all six slot fields visible.
            return DeviceRelatedUtil.Is8MRepeater(self) == false || self.Cast<IField>().IsInLcpDataChannel() == false;
        }

        /// <summary> Whether Slot1 Windows size is visible. </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP. </param>
        /// <returns> True - field is visible, false - field is invisbile. </returns>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "CP_S1SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_S1SCHGPSWDSZ")]
        [HostNode("Visible", "CP_S2SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_S2SCHGPSWDSZ")]
        public static bool Slot1WindowsSize_Visible(INode self)
        {
            // The size check runs before the channel check, so Is8MRepeater is evaluated even for
            // fields outside a data channel.
            bool is8MRepeater = DeviceRelatedUtil.Is8MRepeater(self);
            // Same rule as the slot flash-size fields. The window size is hidden only on an 8M
            // repeater in an LCP data channel.
            if (self.Cast<IField>().IsInLcpDataChannel() && is8MRepeater)
            {
                return false;
            }

            return true;
        }

        /// <summary> Whether phone gateway flash size is visible. </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP. </param>
        /// <returns> True - field is visible, false - field is invisbile. </returns>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "CP_PHONEGWEN")]
        [HostNode("Applicable", "CP_PHONEGWEN")]
        public static bool PhoneGateway_FlashSize_Visible(INode self)
        {
            // The name says enable, but the value is the channel check. The phone gateway field is
            // hidden when it sits in an LCP voice channel.
            var phoneGwEnable = self.Cast<IField>().IsInLcpVoiceChannel();
            bool is8MRepeater = DeviceRelatedUtil.Is8MRepeater(self);
            // An 8M repeater with a voice channel hides the field. A data channel, or a repeater
            // that is not 8M, shows it.
            if (phoneGwEnable && is8MRepeater)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Whether preference level is visible.
        /// </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP. </param>
        /// <returns> true: field should be visible </returns>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Applicable", "CP_CAPPLUSPREFLEV")]
        [HostNode("Visible", "CP_CAPPLUSPREFLEV")]
        public static bool PreferenceLevel_8M_Visible(INode self)
        {
            var cp = self.Cast<IField>();
            // On an 8M repeater the preference level disappears from LCP voice channels only.
            // Every other combination shows it.
            if (DeviceRelatedUtil.Is8MRepeater(self) && cp.IsInLcpVoiceChannel())
            {
                return false;
            }

            return true;
        }

        /// <summary> Constraint to validate precheck request. </summary>
        /// <param name="self"> Channel Type field. </param>
        /// <param name="weakType"> A requested 'RecSet' and its value. </param>
        /// <returns> True - request data is valid, false - request data is invalid. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("AddPrecheckByType", "RecSet")]
        public static bool ChannelType_FlashSize_Rep_Valid_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // This precheck is registered for the RecSet host node, so it must reject any key
            // other than CP_PERSTYPE by throwing rather than returning false.
            if (weakType.Key != "CP_PERSTYPE")
            {
                throw new LegacyCommonException(
                    CommonErrorCode.InvalidMethodParameter,
                    FormattableString.Invariant($"{nameof(weakType)} ({weakType.Key}) is invalid, it should be CP_PERSTYPE"));
            }

            // The requested value is turned into the LOV key string with ToString. A null value
            // throws here before the size rule is checked.
            var sValue = weakType.Value.ToString();

            // Shares the rule with ChannelType_FlashSize_Rep_Valid, so precheck and item
            // validation agree. Unlike that path, the precheck sends no error.
            return RepeaterChannelTypeBaseOnFlashSize(self, sValue);
        }

        /// <summary> Channel Type is valid if repeater is not 8M. </summary>
        /// <param name="self"> Channel Type of RadioChannelPart. </param>
        /// <param name="value"> The lov key listed in LOV_CHANNELTYPE. </param>
        /// <returns> True - CPS information is valid, false - CPS information is invalid. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Valid_ItemValue", "CP_PERSTYPE")]
        public static bool ChannelType_FlashSize_Rep_Valid(INode self, string value)
        {
            // On failure the error is sent before returning false, so the host sees the reason
            // along with the rejection.
            if (!RepeaterChannelTypeBaseOnFlashSize(self, value))
            {
                self.SendInvalidError(CPSErrorCodes.ChannelTypeNotSupported_2);
                return false;
            }

            return true;
        }

        /// <summary> Channel Type is not supported by an 8M repeater when it is a NBDTMF channel type. </summary>
        /// <param name="self"> Channel Type of RadioChannelPart. </param>
        /// <param name="value"> The lov key listed in LOV_CHANNELTYPE. </param>
        /// <returns> True - channel type is supported, false - channel type is not supported. </returns>
        private static bool RepeaterChannelTypeBaseOnFlashSize(INode self, string value)
        {
            // Only the pair of an 8M repeater and NBDTMF is refused. For example, NBDTMF on a
            // repeater that is not 8M, or any other type on an 8M one, returns true.
            if (DeviceRelatedUtil.Is8MRepeater(self) && value.IsApplicable(ChannelTypes.NBDTMF))
            {
                return false;
            }

            return true;
        }

        /// <summary> Whether reference frequency is visible for 8M flash. </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP. </param>
        /// <returns> True - field is visible, false - field is invisbile. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "CP_RXREFFREQ")]
        [HostNode("Applicable", "CP_RXREFFREQ")]
        [HostNode("Visible", "CP_TXREFFREQ")]
        [HostNode("Applicable", "CP_TXREFFREQ")]
        [HostNode("Visible", "CP_TOT")]
        [HostNode("Applicable", "CP_TOT")]
        [HostNode("Visible", "CP_TXPWR")]
        [HostNode("Applicable", "CP_TXPWR")]
        [HostNode("Visible", "CP_COLORCODE")]
        [HostNode("Applicable", "CP_COLORCODE")]
        [HostNode("Visible", "CP_TXFREQ")]
        [HostNode("Applicable", "CP_TXFREQ")]
        [HostNode("Visible", "CP_RXFREQ")]
        [HostNode("Applicable", "CP_RXFREQ")]
        public static bool RefFrequency_MHz_FlashSize_Rep_Visible(INode self)
        {
            // The check is on the NBDTMF channel type, not on LCP voice or data. Frequencies,
            // power, TOT and colour code all vanish together for that type on an 8M repeater.
            var inDtmfRepeater = self.Cast<IField>().IsInChannel(ChannelTypes.NBDTMF);
            bool is8MRepeater = DeviceRelatedUtil.Is8MRepeater(self);
            if (inDtmfRepeater && is8MRepeater)
            {
                return false;
            }

            return true;
        }

        /// <summary> Whether slot2 chan ID is visible for 8M flash. </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP. </param>
        /// <returns> True - field is visible, false - field is invisbile. </returns>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "CP_CAPPLUSCHANNUMSLOT2")]
        [HostNode("Applicable", "CP_CAPPLUSCHANNUMSLOT2")]
        [HostNode("Visible", "CP_CAPPLUSCHANNUMSLOT1")]
        [HostNode("Applicable", "CP_CAPPLUSCHANNUMSLOT1")]
        public static bool Slot2ChannelID_8M_Visible(INode self)
        {
            // Both slot channel-number fields follow the same NBDTMF-on-8M rule as the frequency
            // fields above.
            var inDtmfRepeater = self.Cast<IField>().IsInChannel(ChannelTypes.NBDTMF);
            bool is8MRepeater = DeviceRelatedUtil.Is8MRepeater(self);
            if (inDtmfRepeater && is8MRepeater)
            {
                return false;
            }

            return true;
        }

        /// <summary> Judge if the field is visible (CP_MTSTFCCTP1RSSITHRSHD used by 8M repeaters). </summary>
        /// <param name="self"> CLASS_LCP_CHANNEL_CVP </param>
        /// <returns> true: This field is visible </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "CP_MTSTFCCTP1RSSITHRSHD")]
        [HostNode("Applicable", "CP_MTSTFCCTP1RSSITHRSHD")]
        public static bool RSSIThreshold_dBm_Rep_Visible(INode self)
        {
            var visible = true;
            // The channel type is only read once the repeater is known to be 8M. The outcome
            // equals the combined check used by the methods above.
            if (DeviceRelatedUtil.Is8MRepeater(self))
            {
                var inDtmfRepeater = self.Cast<IField>().IsInChannel(ChannelTypes.NBDTMF);

                if (inDtmfRepeater)
                {
                    visible = false;
                }
            }

            return visible;
        }

        /// <summary>
        /// Judge whether the wide area is visible or not for 32M radio
        /// </summary>
        /// <param name="self">The radio channel field to be checked</param>
        /// <returns>true: the wide area field should be visible</returns>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Applicable", "CP_LCPRPTDRWACEN")]
        [HostNode("Visible", "CP_LCPRPTDRWACEN")]
        public static bool WideArea_FlashSize_Visible(INode self)
        {
            // Visible only on a 32M repeater, with no dependence on channel type or options.
            bool is32MRepeater = DeviceRelatedUtil.Is32MRepeater(self);
            return is32MRepeater;
        }

        /// <summary>
        /// Judge whether the IP site connect field is visible.
        /// </summary>
        /// <param name="self">The radio channel field to be checked</param>
        /// <returns>true: the IP site connect field should be visible</returns>
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise, Version = "13.01")]
        [ProductCPVersion(Product = ProductFamily.RadioEntSoftware)]
        [HostNode("Applicable", "CP_MLTSTSLTEN")]
        [HostNode("Visible", "CP_MLTSTSLTEN")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Visible(INode self)
        {
            bool is32MRepeater = DeviceRelatedUtil.Is32MRepeater(self);
            // Both options are read whatever the repeater size. The satellite receiver option only
            // matters on a 32M repeater.
            var virtualOptions = self.CreateVirtualOptionsFields();
            bool ipSiteConnectEnabled = virtualOptions.IPSiteConnectEnabled;
            bool satelliteReceiverEnabled = virtualOptions.SatelliteReceiverEnabled;
            // On a 32M repeater either option shows the field. On other sizes only IP site connect
            // does, so an enabled satellite receiver alone leaves it hidden there.
            if (is32MRepeater)
            {
                return ipSiteConnectEnabled || satelliteReceiverEnabled;
            }

            return ipSiteConnectEnabled;
        }

        /// <summary>
        /// Judge whether the repeater messaging delay field is visible.
        /// </summary>
        /// <param name="self">The radio channel field to be checked</param>
        /// <returns>true: the messaging delay field should be visible</returns>
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise, Version = "13.01")]
        [ProductCPVersion(Product = ProductFamily.RadioEntSoftware)]
        [HostNode("Applicable", "CP_INTRPTMSGDLY_RPTR")]
        [HostNode("Visible", "CP_INTRPTMSGDLY_RPTR")]
        public static bool MessagingDelay_CP_INTRPTMSGDLY_RPTR_Visible(INode self)
        {
            var field = self.Cast<IField>();
            // NBDTMF channels always show the delay, whatever the repeater size or options.
            if (field.IsInChannel(ChannelTypes.NBDTMF))
            {
                return true;
            }

            // Digital channels follow the same size and options rule as CP_MLTSTSLTEN. Any other
            // channel type hides the field.
            if (field.IsInChannel(ChannelTypes.DIGITAL))
            {
                bool is32MRepeater = DeviceRelatedUtil.Is32MRepeater(self);
                var virtualOptions = self.CreateVirtualOptionsFields();
                bool ipSiteConnectEnabled = virtualOptions.IPSiteConnectEnabled;
                bool satelliteReceiverEnabled = virtualOptions.SatelliteReceiverEnabled;
                if (is32MRepeater)
                {
                    return ipSiteConnectEnabled || satelliteReceiverEnabled;
                }

                return ipSiteConnectEnabled;
            }

            return false;
        }
    }
}
