/*
 * External constraints for a radio's Wi-Fi network settings. One validator rejects a static Wi-Fi
 * address whose first three dotted parts equal those of the radio's own IP address. The default
 * business-logic context's CPS mode decides which record and field supply that radio address. A
 * single capability check on the radio, limited by a ProductCPVersion attribute, decides together
 * whether a whole group of Wi-Fi fields is editable, visible and applicable.
 */
using System;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WifiNetwork
{
    /// <summary>
    /// External constraint functions for the RecordSet WifiAddress (Network)
    /// </summary>
    [ConstraintSettingClassAttribute(SetName = "WifiNetwork", Level = ConstraintLevel.External)]
    public static class WifiNetwork_External
    {
        [HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WNC_STATICIPADDRESS")]
        [ReferSet("Radios")]
        [ReferSet("Network")]
        public static bool WifiAddress_Valid(INode self)
        {
            IStrField wifiIP;
            // In CPS mode the radio address comes from the first record of the top-level Network
            // set, field NETSET_RDIPADDR_CPS; otherwise it comes from the first Radios record,
            // field NETSET_RDIPADDR. Both sets are declared through the ReferSet attributes above.
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                wifiIP = self.GetRecSetOfTopLevel("Network")[0].GetField("NETSET_RDIPADDR_CPS") as IStrField;
            }
            else
            {
                wifiIP = self.GetRecSetOfTopLevel("Radios")[0].GetField("NETSET_RDIPADDR") as IStrField;
            }
            string wifiIPValue = (self as IStrField).Value;
            string radioIPValue = wifiIP.Value;
            // A blank or whitespace-only Wi-Fi address, or an empty radio address, skips the
            // comparison and passes.
            if (!string.IsNullOrWhiteSpace(wifiIPValue) && !string.IsNullOrEmpty(radioIPValue))
            {
                var wifiIPSegments = wifiIPValue.Split('.');
                var radioIPSegments = radioIPValue.Split('.');

                if (wifiIPSegments.Length >= 3 && radioIPSegments.Length >= 3 &&
                    wifiIPSegments[0] == radioIPSegments[0] && wifiIPSegments[1] == radioIPSegments[1] && wifiIPSegments[2] == radioIPSegments[2])
                {
                    // The error is sent on the Wi-Fi address node itself, so it is attached to
                    // WNC_STATICIPADDRESS and not to the radio address it clashed with.
                    self.SendInvalidError(CPSErrorCodes.InvalidOammIPAddress);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
		/// Check whether the Wi-Fi features are editable
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		[HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "NETSET_WIFIDNSSDFEATURE")]
		[HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "NETSET_WIFIDNSSDFEATURE")]
		[HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "NETSET_WIFIDNSSDFEATURE")]
		[HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "SURC_WIFIENABLE")]
		[HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "SURC_WIFIENABLE")]
		[HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "SURC_WIFIENABLE")]
		[HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "SURC_WIFIREGULATORYREGION")]
		[HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "SURC_WIFIREGULATORYREGION")]
		[HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "SURC_WIFIREGULATORYREGION")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_ENABLE80211D")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_ENABLE80211D")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_ENABLE80211D")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_DHCPCLIENTENABLE")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_DHCPCLIENTENABLE")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_DHCPCLIENTENABLE")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_STATICIPADDRESS")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_STATICIPADDRESS")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_STATICIPADDRESS")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_SUBNETMASK")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_SUBNETMASK")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_SUBNETMASK")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_DEFAULTGATEWAY")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_DEFAULTGATEWAY")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_DEFAULTGATEWAY")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_PRIMARYDNSSERVER")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_PRIMARYDNSSERVER")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_PRIMARYDNSSERVER")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_SECONDARYDNSSERVER")]
        [HostNode(FieldName = "Visible", CategoryName = CategoryName.Field, FieldId = "WNC_SECONDARYDNSSERVER")]
        [HostNode(FieldName = "Applicable", CategoryName = CategoryName.Field, FieldId = "WNC_SECONDARYDNSSERVER")]
		[ReferSet("Radios")]
		[ProductCPVersion(Version = "11.00.00")]
		public static bool Wifi_Edit(INode self)
		{
			// get radio
			var radio = self.GetRecSetOfTopLevel("Radios")[0];
			// One answer serves Editable, Visible and Applicable for every listed field. If the
			// radio is not Wi-Fi capable, the whole Wi-Fi group is disabled and hidden at once.
			// The result depends only on the first record of the top-level Radios set; self is
			// used only to reach that set.
			return DeviceRelatedUtil.GetWiFiCapable(radio);
		}
    }
}
