/*
 * Declares internal editability rules for Wi-Fi network fields that depend only on sibling field
 * values in the same record. The static addressing fields are locked while the DHCP client is on,
 * and the discovery address is locked when the discovery feature is set to disabled.
 */
#region Using directives

using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

#endregion

namespace TALVINOR.RadioFeatures.Constraints.WifiNetwork
{
    [ConstraintSettingClass("WifiNetwork", ConstraintLevel.Internal)]
    public static class WifiNetworkInternal
    {
        [HostNode("Editable", WNC_STATICIPADDRESS.NAME)]
        [HostNode("Editable", WNC_SUBNETMASK.NAME)]
        [HostNode("Editable", WNC_DEFAULTGATEWAY.NAME)]
        [HostNode("Editable", WNC_PRIMARYDNSSERVER.NAME)]
        [HostNode("Editable", WNC_SECONDARYDNSSERVER.NAME)]
        public static bool WIFI_Editable(INode self)
        {
            // The DHCP sibling must exist; when its value is true, the five manually entered
            // address fields become read-only.
            var dhcp = self.GetSiblingNotNull<IBoolField>(WNC_DHCPCLIENTENABLE.NAME).Value;
            return !dhcp;
        }

        [HostNode("Editable", WNC_DNSSDADDRESS.NAME)]
        public static bool DeviceDiscoveryServerName_Editable(INode self)
        {
            // A missing feature field leaves the address editable; only the DISABLED key locks it,
            // and any other list value allows editing.
            var listField = self.GetSibling<IListField>(NETSET_WIFIDNSSDFEATURE.NAME);
            if (listField != null) return listField.Value != NETSET_WIFIDNSSDFEATURE_Lov.DISABLED.Key;
            return true;
        }
    }
}
