using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.WIFINetworksListItems
{
    /// <summary>
    /// Constraint setting class for wifi list items
    /// </summary>
    [ConstraintSettingClassAttribute("WIFINetworksListItems", ConstraintLevel.External)]
    public static class WIFINetworksListItems_External
    {
        /// <summary>
        /// Invoked before one new record is added to the RecSet.
        /// </summary>
        /// <param name="self">The RecSet for which this constraint will check if one new record can be added.</param>
        /// <returns>Return true if one new record can be added, otherwise false.</returns>
        [ReferSet("Radios")]
        [HostNode("AddPrecheck", "RecSet")]
        [HostNode("Applicable", "RecSet")]
        [HostNode("Visible", "RecSet")]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool WIFINetworksListItems_Add_Precheck(INode self)
        {
            // Adding, showing and applying the list all hang on the one Wi-Fi capability flag, so
            // a radio without Wi-Fi gets no list at all.
            return WifiCapable(self);
        }

        /// <summary>
        /// Invoked before the record will be deleted from the RecSet.
        /// </summary>
        /// <param name="self">The RecSet for which this constraint will check if the record could be deleted.</param>
        /// <returns>Return true if the record could be deleted, otherwise false. </returns>
        [ReferSet("Radios")]
        [HostNode("DelPrecheck", "RecSet")]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool WIFINetworksListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            // Deletion uses the same capability check as adding, so records cannot be removed from
            // a list the radio does not support.
            return WifiCapable(self);
        }

        /// <summary>
        /// Edit
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Visible", "WIFILISTDLL_SSID")]
        [HostNode("Applicable", "WIFILISTDLL_SSID")]
        [HostNode("Editable", "WIFILISTDLL_SSID")]
        [HostNode("Visible", "WIFILISTDLL_PASSWORD")]
        [HostNode("Applicable", "WIFILISTDLL_PASSWORD")]
        [HostNode("Editable", "WIFILISTDLL_PASSWORD")]
        [HostNode("Visible", "WIFILISTDLL_SECURITYTYPE")]
        [HostNode("Applicable", "WIFILISTDLL_SECURITYTYPE")]
        [HostNode("Editable", "WIFILISTDLL_SECURITYTYPE")]
        [HostNode("Visible", "WIFILISTDLL_EAPMETHODS", EnabledInCPSMode = false)]
        [HostNode("Applicable", "WIFILISTDLL_EAPMETHODS", EnabledInCPSMode = false)]
        [HostNode("Editable", "WIFILISTDLL_EAPMETHODS", EnabledInCPSMode = false)]
        [HostNode("Visible", "WIFILISTDLL_VALIDATESERVERCERTIFICATE", EnabledInCPSMode = false)]
        [HostNode("Applicable", "WIFILISTDLL_VALIDATESERVERCERTIFICATE", EnabledInCPSMode = false)]
        [HostNode("Editable", "WIFILISTDLL_VALIDATESERVERCERTIFICATE", EnabledInCPSMode = false)]
        [HostNode("Visible", "WIFILISTDLL_PHASE2AUTHENTICATION", EnabledInCPSMode = false)]
        [HostNode("Applicable", "WIFILISTDLL_PHASE2AUTHENTICATION", EnabledInCPSMode = false)]
        [HostNode("Editable", "WIFILISTDLL_PHASE2AUTHENTICATION", EnabledInCPSMode = false)]
        [HostNode("Visible", "WIFILISTDLL_IDENTITY", EnabledInCPSMode = false)]
        [HostNode("Applicable", "WIFILISTDLL_IDENTITY", EnabledInCPSMode = false)]
        [HostNode("Editable", "WIFILISTDLL_IDENTITY", EnabledInCPSMode = false)]
        [HostNode("Visible", "WIFILISTDLL_IDENTITYPASSWORD", EnabledInCPSMode = false)]
        [HostNode("Applicable", "WIFILISTDLL_IDENTITYPASSWORD", EnabledInCPSMode = false)]
        [HostNode("Editable", "WIFILISTDLL_IDENTITYPASSWORD", EnabledInCPSMode = false)]
        [HostNode("Visible", "WIFILISTDLL_ANONYMOUSIDENTITY", EnabledInCPSMode = false)]
        [HostNode("Applicable", "WIFILISTDLL_ANONYMOUSIDENTITY", EnabledInCPSMode = false)]
        [HostNode("Editable", "WIFILISTDLL_ANONYMOUSIDENTITY", EnabledInCPSMode = false)]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool Wifi_Edit(INode self)
        {
            // Every Wi-Fi field above follows the capability flag; the EAP-related fields are also
            // registered with EnabledInCPSMode set to false, so this rule is not used for them in
            // that mode.
            return WifiCapable(self);
        }

        /// <summary>
        /// Shared by all three constraints so that add, delete and edit always agree on whether
        /// Wi-Fi applies.
        /// </summary>
        private static bool WifiCapable(INode self)
        {
            // Reads only the first Radios record, so the Radios set must hold at least one record
            // or the index fails.
            return DeviceRelatedUtil.GetWiFiCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }
    }
}
