/*
 * Gates the WIFINetworksListItems record set at the External constraint level on one condition,
 * the result of DeviceRelatedUtil.GetWiFiCapable for the node. All four methods return that result
 * unchanged. Only their HostNode attributes differ, and they decide which host question the answer
 * serves: adding or deleting records, applicability and visibility of the set, and editability,
 * visibility and applicability of particular fields. Every method declares a ReferSet on
 * DeviceSpecificDefaults.Radios. Changing the capability rule therefore means changing the shared
 * helper, while changing which fields are gated means editing attribute lists.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WIFINetworksListItems
{
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Binds every method below to the WIFINetworksListItems record set at the External level; the
    /// Internal class for the same set carries the field-level validation and security-type rules.
    /// </summary>
    [ConstraintSettingClass(RecSet = WIFINetworksListItems.RecordSetName, Level = ConstraintLevel.External)]
    public static class WifiNetworksListItemsExternal
    {
        /// <summary>
        /// Valid if the radio is WiFi capable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.AddPrecheck, RecSet = WIFINetworksListItems.RecordSetName)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName)]
        [ReferSet(DeviceSpecificDefaults.Radios)]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool WIFINetworksListItems_Add_Precheck(INode self)
        {
            // One boolean answers three host questions for the whole record set: AddPrecheck,
            // Applicable and Visible. On a radio that is not WiFi capable, all three get false
            // together.
            return DeviceRelatedUtil.GetWiFiCapable(self);
        }

        /// <summary>
        /// Valid if the radio is WiFi capable
        /// </summary>
        /// <param name="self"></param>
        /// <param name="delRecord"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.DelPrecheck, RecSet = WIFINetworksListItems.RecordSetName)]
        [ReferSet(DeviceSpecificDefaults.Radios)]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool WIFINetworksListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            // The record being deleted is never inspected, so every record of the set gets the
            // same answer; only the radio decides whether a delete passes.
            return DeviceRelatedUtil.GetWiFiCapable(self);
        }

        /// <summary>
        /// Valid if the radio is WiFi capable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.NetworkSSID)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.NetworkSSID)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.NetworkSSID)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.EncryptedNetworkPassword)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.EncryptedNetworkPassword)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.EncryptedNetworkPassword)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.SecurityType)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.SecurityType)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.SecurityType)]
        [ReferSet(DeviceSpecificDefaults.Radios)]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool Wifi_Edit(INode self)
        {
            // Serves Editable, Visible and Applicable for NetworkSSID, EncryptedNetworkPassword
            // and SecurityType in every mode. The Internal class attaches a second Editable rule
            // to EncryptedNetworkPassword, which depends on the chosen SecurityType.
            return DeviceRelatedUtil.GetWiFiCapable(self);
        }

        /// <summary>
        /// Valid if the radio is WiFi capable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /**Enterprise new fields */
        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.EAPMethods, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.EAPMethods, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.EAPMethods, Mode = ProgramModes.RM)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.ValidateServerCertificate, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.ValidateServerCertificate, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.ValidateServerCertificate, Mode = ProgramModes.RM)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.Phase2Authentication, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.Phase2Authentication, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.Phase2Authentication, Mode = ProgramModes.RM)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.Identity, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.Identity, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.Identity, Mode = ProgramModes.RM)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.IdentityPassword, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.IdentityPassword, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.IdentityPassword, Mode = ProgramModes.RM)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.AnonymousIdentity, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.AnonymousIdentity, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.AnonymousIdentity, Mode = ProgramModes.RM)]

        [HostNode(HostNodeType.Editable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.ApplyMSIWiFiCertificate, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Visible, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.ApplyMSIWiFiCertificate, Mode = ProgramModes.RM)]
        [HostNode(HostNodeType.Applicable, RecSet = WIFINetworksListItems.RecordSetName, Field = WIFINetworksListItems.ApplyMSIWiFiCertificate, Mode = ProgramModes.RM)]
        [ReferSet(DeviceSpecificDefaults.Radios)]
        [ProductCPVersion(Version = "11.00.00")]
        public static bool Wifi_Edit_Rm(INode self)
        {
            // Same check as Wifi_Edit, but registered only for ProgramModes.RM on the seven
            // enterprise fields listed above. DeviceCommonCertificateId and OKC are not in this
            // list, although the Internal class gives them an Editable rule based on SecurityType.
            return DeviceRelatedUtil.GetWiFiCapable(self);
        }
    }
}
