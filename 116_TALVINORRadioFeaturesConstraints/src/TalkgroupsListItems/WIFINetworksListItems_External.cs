/*
 * Gates the WiFi network list and its SSID, security type and password fields on whether the radio
 * supports WiFi. Every constraint here returns the same check, which reads the first record of the
 * top-level "Radios" record set and passes it to DeviceRelatedUtil.GetWiFiCapable.
 */
using BL.Core.Interface ;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.TalkgroupsListItems
{
    [ConstraintSettingClass("WIFINetworksListItems", ConstraintLevel.External)]
    public static class WIFINetworksListItems_External
    {
        private static bool WifiCapable(INode self)
        {
            // Index 0 expects the Radios record set to hold at least one record, and only that
            // first record decides capability.
            IRecord preRecord = self.GetRecSetOfTopLevel("Radios")[0];

            return DeviceRelatedUtil.GetWiFiCapable(preRecord);
        }

        [HostNode("Visible", "RecSet")]
        [HostNode("Applicable", "RecSet")]
        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("Radios")]
        public static bool WIFINetworksListItems_Add_Precheck(INode self)
        {
            return WifiCapable(self);
        }

        /// <summary>
        /// Deleting is allowed under the same condition as adding, so the record being deleted does
        /// not change the answer.
        /// </summary>
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("Radios")]
        public static bool WIFINetworksListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            return WifiCapable(self);
        }


        #region Wifi

        [HostNode("Visible", "WIFILISTDLL_SECURITYTYPE")]
        [HostNode("Applicable", "WIFILISTDLL_SSID")]
        [HostNode("Applicable", "WIFILISTDLL_SECURITYTYPE")]
        [HostNode("Applicable", "WIFILISTDLL_PASSWORD")]
        [HostNode("Editable", "WIFILISTDLL_SSID")]
        [HostNode("Editable", "WIFILISTDLL_SECURITYTYPE")]
        [HostNode("Editable", "WIFILISTDLL_PASSWORD")]
        [HostNode("Visible", "WIFILISTDLL_SSID")]
        [HostNode("Visible", "WIFILISTDLL_PASSWORD")]
        [ReferSet("Radios")]
        public static bool Wifi_Edit(INode self)
        {
            return WifiCapable(self);
        }
        #endregion
    }
}
