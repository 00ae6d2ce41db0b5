/*
 * Declares external constraint rules for Wi-Fi network settings. Each rule is a static method that
 * attributes bind to a named field and a rule kind such as Valid, Editable, Visible or Applicable.
 * The two Valid rules apply the same address check, one per program mode, and differ only in which
 * fields supply the radio address. The remaining rules turn the Wi-Fi fields on or off from device
 * data: the device's Wi-Fi capability for the whole group, and the radio model's region for three
 * regulatory fields.
 */
#region Using directives

using System;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

#endregion

namespace TALVINOR.RadioFeatures.Constraints.WifiNetwork
{
    /// <summary>
    /// Holds only static rule methods with no shared state, so each rule recomputes its inputs from
    /// the node it is given.
    /// </summary>
    [ConstraintSettingClass("WifiNetwork", ConstraintLevel.External)]
    public static class WifiNetworkExternal
    {
        [HostNode("Valid", WNC_STATICIPADDRESS.NAME, ProgramModes.RM)]
        [ReferSet("Radios")]
        [ReferSet("Network")]
        public static bool WifiAddress_Valid_Rm(INode self)
        {
            // In RM mode the radio address is read from the radio identity fields; the false
            // argument is passed straight through to that helper.
            var radioSecurityIp = FieldsHandlerCreatorExtension.CreateRadioIdentityFields(self, false).RadioIP;
            var wifiStaticIp = self.Cast<IStrField>().Value;
            // The check is skipped when the Wi-Fi address is null, empty or whitespace, or the
            // radio address is null or empty, so an unset value on either side is valid.
            if (!string.IsNullOrWhiteSpace(wifiStaticIp) && !string.IsNullOrEmpty(radioSecurityIp))
            {
                var ips = wifiStaticIp.Split('.');
                var security = radioSecurityIp.Split('.');
                if (ips.Length > 2 && security.Length > 2 && ips[0] == security[0] && ips[1] == security[1] && ips[2] == security[2])
                {
                    // The error is reported on this node before returning false, so the caller
                    // gets both the flag and a message.
                    self.SendInvalidError(CPSErrorCodes.StaticIpCannotEqualToRadioIp);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Valid", WNC_STATICIPADDRESS.NAME, ProgramModes.CPS)]
        [ReferSet("Radios")]
        [ReferSet("Network")]
        public static bool WifiAddress_Valid_Cps(INode self)
        {
            // Same check as the RM rule, but the radio address comes from the network fields
            // instead of the identity fields.
            var radioIp = FieldsHandlerCreatorExtension.CreateNetworkFields(self).RadioIP;
            var wifiStaticIp = self.Cast<IStrField>().Value;
            if (!string.IsNullOrWhiteSpace(wifiStaticIp) && !string.IsNullOrEmpty(radioIp))
            {
                var ips = wifiStaticIp.Split('.');
                var security = radioIp.Split('.');
                if (ips.Length > 2 && security.Length > 2 && ips[0] == security[0] && ips[1] == security[1] && ips[2] == security[2])
                {
                    self.SendInvalidError(CPSErrorCodes.StaticIpCannotEqualToRadioIp);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// One method serves as the Editable, Visible and Applicable rule for every listed Wi-Fi
        /// field, so all of them follow the device's Wi-Fi capability together; a field added to
        /// this group needs all three attributes.
        /// </summary>
        [HostNode("Editable", NETSET_WIFIDNSSDFEATURE.NAME)]
        [HostNode("Visible", NETSET_WIFIDNSSDFEATURE.NAME)]
        [HostNode("Applicable", NETSET_WIFIDNSSDFEATURE.NAME)]
        [HostNode("Editable", SURC_WIFIENABLE.NAME)]
        [HostNode("Visible", SURC_WIFIENABLE.NAME)]
        [HostNode("Applicable", SURC_WIFIENABLE.NAME)]
        [HostNode("Editable", SURC_WIFIREGULATORYREGION.NAME)]
        [HostNode("Visible", SURC_WIFIREGULATORYREGION.NAME)]
        [HostNode("Applicable", SURC_WIFIREGULATORYREGION.NAME)]
        [HostNode("Editable", WNC_ENABLE80211D.NAME)]
        [HostNode("Visible", WNC_ENABLE80211D.NAME)]
        [HostNode("Applicable", WNC_ENABLE80211D.NAME)]
        [HostNode("Editable", WNC_DHCPCLIENTENABLE.NAME)]
        [HostNode("Visible", WNC_DHCPCLIENTENABLE.NAME)]
        [HostNode("Applicable", WNC_DHCPCLIENTENABLE.NAME)]
        [HostNode("Editable", WNC_STATICIPADDRESS.NAME)]
        [HostNode("Visible", WNC_STATICIPADDRESS.NAME)]
        [HostNode("Applicable", WNC_STATICIPADDRESS.NAME)]
        [HostNode("Editable", WNC_SUBNETMASK.NAME)]
        [HostNode("Visible", WNC_SUBNETMASK.NAME)]
        [HostNode("Applicable", WNC_SUBNETMASK.NAME)]
        [HostNode("Editable", WNC_DEFAULTGATEWAY.NAME)]
        [HostNode("Visible", WNC_DEFAULTGATEWAY.NAME)]
        [HostNode("Applicable", WNC_DEFAULTGATEWAY.NAME)]
        [HostNode("Editable", WNC_PRIMARYDNSSERVER.NAME)]
        [HostNode("Visible", WNC_PRIMARYDNSSERVER.NAME)]
        [HostNode("Applicable", WNC_PRIMARYDNSSERVER.NAME)]
        [HostNode("Editable", WNC_SECONDARYDNSSERVER.NAME)]
        [HostNode("Visible", WNC_SECONDARYDNSSERVER.NAME)]
        [HostNode("Applicable", WNC_SECONDARYDNSSERVER.NAME)]
        [HostNode("Editable", WNC_DNSSDADDRESS.NAME)]
        [HostNode("Visible", WNC_DNSSDADDRESS.NAME)]
        [HostNode("Applicable", WNC_DNSSDADDRESS.NAME)]
        [HostNode("Editable", WNC_COUNTRY_CODE.NAME)]
        [HostNode("Visible", WNC_COUNTRY_CODE.NAME)]
        [HostNode("Applicable", WNC_COUNTRY_CODE.NAME)]
        [HostNode("Editable", WNC_DNSSDPORT.NAME)]
        [HostNode("Visible", WNC_DNSSDPORT.NAME)]
        [HostNode("Applicable", WNC_DNSSDPORT.NAME)]
        [HostNode("Editable", WNC_RANDOMIZEMACADDRESSENABLED.NAME)]
        [HostNode("Visible", WNC_RANDOMIZEMACADDRESSENABLED.NAME)]
        [HostNode("Applicable", WNC_RANDOMIZEMACADDRESSENABLED.NAME)]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.PARIS, Version = "11.00.00")]
        [ProductCPVersion(Product = ProductFamily.R56, Version = "-21.24.00")]
        public static bool Wifi_Edit(INode self)
        {
            return DeviceRelatedUtil.GetWiFiCapable(self);
        }

        /// <summary>
        /// These three fields are also bound to Wifi_Edit, so each carries a second Editable rule
        /// that depends on the radio model's region rather than on Wi-Fi capability.
        /// </summary>
        [HostNode("Editable", SURC_WIFIREGULATORYREGION.NAME)]
        [HostNode("Editable", WNC_COUNTRY_CODE.NAME)]
        [HostNode("Editable", WNC_ENABLE80211D.NAME)]
        [ReferSet("VirtualRadioModel")]
        public static bool WifiRegulatoryRegion_Editable(INode node)
        {
            var region = DeviceRelatedUtil.GetRegion(DeviceRelatedUtil.GetVirtualRadioModelSet(node));
            // Only the NA region key locks the fields; every other region value leaves them
            // editable.
            if (region.EqualsOrdinal(RS_RGNID_Lov.NA.Key)) return false;
            return true;
        }
    }
}
