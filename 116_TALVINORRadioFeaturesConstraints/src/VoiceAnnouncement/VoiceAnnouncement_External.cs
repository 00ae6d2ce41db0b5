/*
 * Static predicates decide whether voice-announcement settings for Bluetooth, text messaging,
 * option-board features, GPS and Wi-Fi are editable, visible and applicable. Each method reads the
 * first record of one or more top-level record sets (Radios, Network, VirtualRadioOptions,
 * VirtualRadioModel). It combines boolean fields or DeviceRelatedUtil capability checks into one
 * Boolean. That single result is used for all three states of every host node listed above the
 * method. Two methods cover the same Bluetooth connect and discoverable settings and differ only
 * in their IBoolField inputs and in their IMPRES ProductCPVersion version strings.
 */
using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement
{
    /// <summary>
    /// The class keeps no fields: every method is static and reads only through the INode it is
    /// given, so the methods can be evaluated in any order.
    /// </summary>
    [ConstraintSettingClass("VoiceAnnouncement", ConstraintLevel.ZoneChannelConventionalGroup)]
    public class VoiceAnnouncement_External
    {
        /// <summary>
        /// Governs both audio-routing settings with one rule: the RC_BTFTCK flag of the first
        /// Radios record.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Editable", "VA_ROUTEAUDIOTOBLUETOOTH")]
        [HostNode("Visible", "VA_ROUTEAUDIOTOBLUETOOTH")]
        [HostNode("Applicable", "VA_ROUTEAUDIOTOBLUETOOTH")]
        [HostNode("Editable", "VA_ROUTEAUDIOTOSPEAKER")]
        [HostNode("Visible", "VA_ROUTEAUDIOTOSPEAKER")]
        [HostNode("Applicable", "VA_ROUTEAUDIOTOSPEAKER")]
        public static Boolean BluetoothRouteAudio_Edit(INode self)
        {
            // Indexing with [0] requires at least one Radios record, and the as cast gives null if
            // the field is not an IBoolField, so reading Value would then throw a
            // NullReferenceException.
            IBoolField _bluetoothCapableField = self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_BTFTCK") as IBoolField;
            Boolean _returnValue = false;

            // The branch only copies the flag: true gives true and false gives false, so the
            // result always equals the field value.
            if (_bluetoothCapableField.Value == true)
            {
                _returnValue = true;
            }
            else
            {
                _returnValue = false;
            }

            return _returnValue;
        }

        /// <summary>
        /// Covers the four connect, disconnect and discoverable settings for the IMPRES version
        /// string -12.00.00.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("Network")]
        [ProductCPVersionAttribute(Product = ProductFamily.IMPRES, Version = "-12.00.00")]
        [HostNode("Editable", "VA_BLUETOOTHCONNECT")]
        [HostNode("Visible", "VA_BLUETOOTHCONNECT")]
        [HostNode("Applicable", "VA_BLUETOOTHCONNECT")]
        [HostNode("Editable", "VA_BLUETOOTHDISCONNECT")]
        [HostNode("Visible", "VA_BLUETOOTHDISCONNECT")]
        [HostNode("Applicable", "VA_BLUETOOTHDISCONNECT")]
        [HostNode("Editable", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNode("Visible", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNode("Applicable", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNode("Editable", "VA_BLUETOOTHDISCOVERABLEOFF")]
        [HostNode("Visible", "VA_BLUETOOTHDISCOVERABLEOFF")]
        [HostNode("Applicable", "VA_BLUETOOTHDISCOVERABLEOFF")]
        public static Boolean BluetoothConnect_Edit(INode self)
        {
            IBoolField _featureEnabledField = self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_BTFTCK") as IBoolField;
            IBoolField _surcDisableField = self.GetRecSetOfTopLevel("Network")[0].GetField("SURC_BTPERMANENTDISCOVERABLEENABLE") as IBoolField;
 
            // Both conditions must hold: RC_BTFTCK must be true and the Network flag must be
            // false. For example, capable true with permanent discoverable true gives false, and
            // capable true with it false gives true.
            return !_surcDisableField.Value && _featureEnabledField.Value;
        }

        /// <summary>
        /// Same four settings as BluetoothConnect_Edit under the IMPRES version string 12.00.00,
        /// with an added VirtualRadioOptions requirement.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("Network")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersionAttribute(Product = ProductFamily.IMPRES, Version = "12.00.00")]
        [HostNode("Editable", "VA_BLUETOOTHCONNECT")]
        [HostNode("Visible", "VA_BLUETOOTHCONNECT")]
        [HostNode("Applicable", "VA_BLUETOOTHCONNECT")]
        [HostNode("Editable", "VA_BLUETOOTHDISCONNECT")]
        [HostNode("Visible", "VA_BLUETOOTHDISCONNECT")]
        [HostNode("Applicable", "VA_BLUETOOTHDISCONNECT")]
        [HostNode("Editable", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNode("Visible", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNode("Applicable", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNode("Editable", "VA_BLUETOOTHDISCOVERABLEOFF")]
        [HostNode("Visible", "VA_BLUETOOTHDISCOVERABLEOFF")]
        [HostNode("Applicable", "VA_BLUETOOTHDISCOVERABLEOFF")]
        public static Boolean BluetoothConnect_Edit_Par_R280(INode self)
        {
            IBoolField _featureEnabledField = self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_BTFTCK") as IBoolField;
            IBoolField _surcDisableField = self.GetRecSetOfTopLevel("Network")[0].GetField("SURC_BTPERMANENTDISCOVERABLEENABLE") as IBoolField;
            // The options record is fetched once and reused for both option fields below.
            IRecord _virtualRadioOptionsRecord = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            IBoolField _btDataServiceField = _virtualRadioOptionsRecord.GetField("OPTIONS_CFS_BTDATASERVICE") as IBoolField;
            IBoolField _btHspPanField = _virtualRadioOptionsRecord.GetField("OPTIONS_CFS_BTHSPPAN") as IBoolField;
            // Beyond the two checks of the older rule, at least one of the data-service or HSP/PAN
            // options must be set. For example, capable true, discoverable false, data service
            // false and HSP/PAN true gives true, but both options false gives false.
            return !_surcDisableField.Value && _featureEnabledField.Value && (_btDataServiceField.Value || _btHspPanField.Value);
        }

        /// <summary>
        /// Governs one-touch text message sending from the radio model and the radio's text-message
        /// capability.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "VA_ONETOUCHTEXTMESSAGESENDING")]
        [HostNode("Visible", "VA_ONETOUCHTEXTMESSAGESENDING")]
        [HostNode("Applicable", "VA_ONETOUCHTEXTMESSAGESENDING")]
        public static Boolean OneTouchTextMessageSending_Parlgt_Edit(INode self)
        {
            IRecord _virtualModelRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            Boolean _isParTierA = DeviceRelatedUtil.IsParadiseTierA(_virtualModelRecord);
            // Models that match neither DeviceRelatedUtil check always get true. Models matching
            // either check need GetTextMsgCapable to be true. For example, a Tier A model without
            // text capability gives false, while any other model without it gives true. Because ||
            // short-circuits, the Radios record is read only when the model matches one of the two
            // checks.
            return (!(DeviceRelatedUtil.IsTahitiPlus(_virtualModelRecord) || _isParTierA)) ||
                DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }

        /// <summary>
        /// The PAR_LIGHT variant skips the model checks entirely and depends only on text-message
        /// capability.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.PAR_LIGHT)]
        [ReferSet("Radios")]
        [HostNode("Editable", "VA_ONETOUCHTEXTMESSAGESENDING")]
        [HostNode("Visible", "VA_ONETOUCHTEXTMESSAGESENDING")]
        [HostNode("Applicable", "VA_ONETOUCHTEXTMESSAGESENDING")]
        public static Boolean OneTouchTextMessageSending_ParLight_Visible(INode self)
        {
            // The first Radios record is passed directly to the capability helper, so the Radios
            // set must not be empty.
            return DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }

        /// <summary>
        /// All fifteen option-board feature settings share this one predicate despite the method's
        /// name.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE1")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE1")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE1")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE2")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE2")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE2")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE3")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE3")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE3")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE4")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE4")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE4")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE5")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE5")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE5")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE6")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE6")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE6")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE7")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE7")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE7")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE8")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE8")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE8")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE9")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE9")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE9")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE10")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE10")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE10")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE11")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE11")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE11")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE12")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE12")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE12")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE13")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE13")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE13")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE14")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE14")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE14")]
        [HostNode("Editable", "VA_OPTIONBOARDFEATURE15")]
        [HostNode("Visible", "VA_OPTIONBOARDFEATURE15")]
        [HostNode("Applicable", "VA_OPTIONBOARDFEATURE15")]
        public static Boolean OptionBoardFeature1_Edit(INode self)
        {
            // The result is the FD_OBCPB flag of the first Radios record, with no other condition.
            return (self.GetRecSetOfTopLevel("Radios")[0].GetField("FD_OBCPB") as IBoolField).Value;
        }

        /// <summary>
        /// GPS on and off settings share one predicate.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Editable", "VA_GPSON")]
        [HostNode("Visible", "VA_GPSON")]
        [HostNode("Applicable", "VA_GPSON")]
        [HostNode("Editable", "VA_GPSOFF")]
        [HostNode("Visible", "VA_GPSOFF")]
        [HostNode("Applicable", "VA_GPSOFF")]
        public static Boolean GPSOn_Edit(INode self)
        {
            // The helper receives the whole node rather than a record, along with two false
            // arguments.
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }

        /// <summary>
        /// Covers the five Wi-Fi announcement settings for the IMPRES version string 11.00.00.
        /// </summary>
        [ReferSet("Radios")]
        [ProductCPVersionAttribute(Product = ProductFamily.IMPRES, Version = "11.00.00")]
        [HostNode("Editable", "VA_WIFION")]
        [HostNode("Visible", "VA_WIFION")]
        [HostNode("Applicable", "VA_WIFION")]
        [HostNode("Editable", "VA_WIFIOFF")]
        [HostNode("Visible", "VA_WIFIOFF")]
        [HostNode("Applicable", "VA_WIFIOFF")]
        [HostNode("Editable", "VA_WIFIENABLED")]
        [HostNode("Visible", "VA_WIFIENABLED")]
        [HostNode("Applicable", "VA_WIFIENABLED")]
        [HostNode("Editable", "VA_WIFIDISABLED")]
        [HostNode("Visible", "VA_WIFIDISABLED")]
        [HostNode("Applicable", "VA_WIFIDISABLED")]
        [HostNode("Editable", "VA_WIFICONNECTED")]
        [HostNode("Visible", "VA_WIFICONNECTED")]
        [HostNode("Applicable", "VA_WIFICONNECTED")]
        public static Boolean VAWifi_Edit(INode self)
        {
            // The result is decided entirely by GetWiFiCapable on the first Radios record.
            return DeviceRelatedUtil.GetWiFiCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }

    }
}
