/*
 * Supplies the rule methods that a constraint framework looks up through the attributes on each
 * method, for Bluetooth, text-message, DHCP, Ethernet, Wave On Cloud and server-address fields.
 * Boolean rules decide whether the listed fields are editable, visible or applicable. Valid rules
 * report an error code on the node and return pass or fail. Passive value setters write an address
 * into the field. Several rules reuse one another: Bluetooth visibility reuses its editable rule,
 * and the 6.0GE variants fall back to the older link-type rules when digital backhaul is off. The
 * class holds no state, so every rule reads its inputs from the node it is given.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.Network.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using SharedUtility;
using System;
using static BL.Core.Interface.NodeHandlerExtension;
using static TALVINOR.RadioFeatures.Utility.DeviceRelatedUtil;
using static TALVINOR.RadioFeatures.Utility.IpAddressRelatedUtil;

namespace TALVINOR.RadioFeatures.Constraints.Network
{
    /// <summary>
    /// Static and field-free, so rules can run in any order without affecting each other; adding
    /// shared state here would make results depend on evaluation order.
    /// </summary>
    [ConstraintSettingClass("Network", ConstraintLevel.External)]
    public static class NetworkExternal
    {
        #region NETSET Bluetooth tag set
        [HostNode("Editable", "RC_BTRCONNTO", "RC_BTOFFHKOPT", "RC_BTRPTTADRT", "RC_BTPHWADDRHSP", "RC_BTPHWADDRSPP", "RC_BTHWADDRSPPPTT", "RC_BTPPFXPINHSP", "RC_BTPPFXPINSPP", "SURC_BTPERMANENTDISCOVERABLEENABLE","RC_BTMYNAME","RC_BTDVCDBERSPO","SURC_BLUETOOTHSECURECONNECTIONONLY","RC_BTPLAINDUALMODEHSP")]
        [ReferSet("Radios")]
        public static bool NetworkBluetooth_Editable(INode self)
        {
            // The thirteen listed Bluetooth fields become editable exactly when the radio
            // identity's Bluetooth feature bit is checked; nothing else is consulted.
            return self.CreateRadioIdentityFields().BTFeatureBitChecked;

        }

        [HostNode("Visible", "RC_BTRCONNTO", "RC_BTOFFHKOPT", "RC_BTRPTTADRT", "RC_BTPHWADDRHSP", "RC_BTPHWADDRSPP", "RC_BTHWADDRSPPPTT", "RC_BTPPFXPINHSP", "RC_BTPPFXPINSPP", "SURC_BTPERMANENTDISCOVERABLEENABLE","RC_BTMYNAME","RC_BTDVCDBERSPO","SURC_BLUETOOTHSECURECONNECTIONONLY","RC_BTPLAINDUALMODEHSP")]
        [HostNode("Applicable", "RC_BTRCONNTO", "RC_BTOFFHKOPT", "RC_BTRPTTADRT", "RC_BTPHWADDRHSP", "RC_BTPHWADDRSPP", "RC_BTHWADDRSPPPTT", "RC_BTPPFXPINHSP", "RC_BTPPFXPINSPP", "SURC_BTPERMANENTDISCOVERABLEENABLE","RC_BTMYNAME","RC_BTDVCDBERSPO","SURC_BLUETOOTHSECURECONNECTIONONLY","RC_BTPLAINDUALMODEHSP")]
        [ReferSet("Radios")]
        public static bool NetworkBluetooth_Applicable(INode self)
        {
            // Visible and Applicable for the same tag list reuse the editable rule, so all three
            // states move together; changing the condition in NetworkBluetooth_Editable also hides
            // or shows these fields.
            return NetworkBluetooth_Editable(self);
        }

        #endregion

        #region M60,MOTOTRBO SDS IP address

        [ProductCPVersion(Product = ProductFamily.PARADISE)]
        [HostNode("Editable", "NETSET_TMEXTUDPPORT", "NETSET_TMSGWIPADDR", "NETSET_TMSRADIOID")]
        [HostNode("Visible", "NETSET_TMEXTUDPPORT", "NETSET_TMSGWIPADDR", "NETSET_TMSRADIOID")]
        [HostNode("Applicable", "NETSET_TMEXTUDPPORT", "NETSET_TMSGWIPADDR", "NETSET_TMSRADIOID")]
        [ReferSet("Radios"),ReferSet("VirtualRadioModel")]
        public static bool TMSUDPPort_Applicable(INode self)
        {
            // The virtual radio model set is read once and used for both model checks below.
            var virtualRadioSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            bool isParadiseA = DeviceRelatedUtil.IsParadiseTierA(virtualRadioSet);
            // The fields apply to every model except Tahiti Plus and Paradise tier A; on those two
            // they depend on text-message capability. Example: a tier A radio without text
            // messaging gives !(false || true) || false, which is false; a radio of neither model
            // gives true whatever its capability.
            return !(virtualRadioSet.IsTahitiPlus() || isParadiseA) || DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        [ProductCPVersion(Product = ProductFamily.GLASGOW)]
        [HostNode("Editable", "NETSET_TMEXTUDPPORT", "NETSET_TMSGWIPADDR", "NETSET_TMSRADIOID")]
        [HostNode("Visible", "NETSET_TMEXTUDPPORT", "NETSET_TMSGWIPADDR", "NETSET_TMSRADIOID")]
        [HostNode("Applicable", "NETSET_TMEXTUDPPORT", "NETSET_TMSGWIPADDR", "NETSET_TMSRADIOID")]
        [ReferSet("Radios")]
        public static bool TMSUDPPort_ParLight_Visible(INode self)
        {
            // For this product family there are no model exceptions: the three TMS fields follow
            // text-message capability alone.
            return DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        [HostNode("PassiveValueSetter", "NETSET_TMSGWIPADDR", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")]
        public static void TMSIP_ValueSetter_RM(INode self)
        {
            // Each IP passive setter in this class hands off to the HandlerExtension method of the
            // same name and passes false as the second argument; keep new setters consistent with
            // that pattern.
            HandlerExtension.TMSIP_ValueSetter(self, false);
        }

        #endregion   


        #region ARS IP address

        [HostNode("PassiveValueSetter", "NETSET_ARSSVRIPADDR", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")][ReferSet("Network")]
        public static void ARSIP_ValueSetter_RM(INode self)
        {
            HandlerExtension.ARSIP_ValueSetter(self, false);
        }

        #endregion


        #region XCMPServerIP_ValueSetter

        [HostNode("PassiveValueSetter", "NETSET_XCMPSERVERIPADDRESS", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")]
        public static void XCMPServerIP_ValueSetter_RM(INode self)
        {
            // The XCMP server address is produced entirely by the shared HandlerExtension setter.
            HandlerExtension.XCMPServerIP_ValueSetter(self, false);
        }

        #endregion 

        #region ARS Monitoring IP_ValueSetter

        [HostNode("PassiveValueSetter", "OC_ARSMNTIPADDR", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")]
        public static void ARSMonitoringIP_ValueSetter_RM(INode self)
        {
            // The ARS monitoring address follows the same delegation pattern as the other
            // read-only IP setters.
            HandlerExtension.ARSMonitoringIP_ValueSetter(self, false);
        }

        #endregion

        #region Flash size
        [HostNode("Applicable", "RMPG_FEATUREEN")]
        [HostNode("Visible", "RMPG_FEATUREEN")]
        [ReferSet("Radios")][ReferSet("VirtualRadioModel")][ReferSet("DeviceInfo")]
        public static bool Enable_FlashSize_Visible(INode self)
        {
            // Both applicability and visibility of the feature-enable field are decided solely by
            // whether the device is a 32M repeater.
            return DeviceRelatedUtil.Is32MRepeater(self);
        }
        #endregion Flash size

        #region DestinationIP
        [HostNode("PassiveValueSetter", "NETSET_BTDTRTIPADDR", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")]
        public static void DestinationIP_ValueSetter_RM(INode self)
        {
            // Fills the Bluetooth direct-route destination address; NETSET_BTDTRTIPADDR is also
            // governed by BluetoothConnect_Edit below.
            HandlerExtension.DestinationIP_ValueSetter(self, false);
        }
        #endregion

        #region USB Direct DestinationIP
        [HostNode("PassiveValueSetter", "NETSET_USBINDTRTIPADDR", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")][ReferSet("Network")]
        public static void DestinationIP_NETSET_USBINDTRTIPADDR_ValueSetter_RM(INode self)
        {
            // The USB direct destination address uses its own dedicated HandlerExtension setter
            // rather than the Bluetooth one.
            HandlerExtension.DestinationIP_NETSET_USBINDTRTIPADDR_ValueSetter(self, false);
        }
        #endregion

        #region bluetooth direct connect
        //NETSET_BTDTRTIPADDR, NETSET_BTDTRTUDP, NETSET_BLUETOOTHDNSSDFEATURE
        [HostNode("Editable", "SURC_BTPERMANENTDISCOVERABLEENABLE", "NETSET_DTRTDEST", "NETSET_DTRTDESTNETTYPE", "NETSET_DTRTDESTRADIOID", "NETSET_BTDTRTIPADDR", "NETSET_BTDTRTUDP", "NETSET_BLUETOOTHDNSSDFEATURE")]
        [HostNode("Visible", "SURC_BTPERMANENTDISCOVERABLEENABLE", "NETSET_DTRTDEST", "NETSET_DTRTDESTNETTYPE", "NETSET_DTRTDESTRADIOID", "NETSET_BTDTRTIPADDR", "NETSET_BTDTRTUDP", "NETSET_BLUETOOTHDNSSDFEATURE")]
        [HostNode("Applicable", "SURC_BTPERMANENTDISCOVERABLEENABLE", "NETSET_DTRTDEST", "NETSET_DTRTDESTNETTYPE", "NETSET_DTRTDESTRADIOID", "NETSET_BTDTRTIPADDR", "NETSET_BTDTRTUDP", "NETSET_BLUETOOTHDNSSDFEATURE")]
        [ReferSet("Radios")]
        public static bool BluetoothConnect_Edit(INode self)
        {
            // SURC_BTPERMANENTDISCOVERABLEENABLE is listed both here and in
            // NetworkBluetooth_Editable, so two rules govern it; they currently return the same
            // expression, and they must stay in agreement or the field's state becomes
            // contradictory.
            return self.CreateRadioIdentityFields().BTFeatureBitChecked;

        }
        #endregion 

        #region CDMA/GSM DHCP Enable

        [ReferSet("LinkEstablishment")]
        [HostNode("Editable", "MTST_MTSTDHCPEN")]
        [ProductCPVersion(Product = ProductFamily.ASTRO)]
        public static bool DHCP_Editable(INode self)
        {
            // Defaults to false so any link type not matched below, including SINGLESITE or an
            // unset value, leaves DHCP locked.
            bool enable = false;
            string type = self.CreateLinkEstablishmentFields().GetLinkType();
            // String == in C# compares ordinally, so this matches only the exact MSPEER or
            // MSCONTROLLER keys.
            if (type == MTST_REPEATERTYPE_Lov.MSPEER.Key || type == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                enable = true;
            }
            return enable;
        }
        #endregion

        #region DHCP Enable

        //---D2.0---	2.2.4.4.1.8.9	ASTRO-NET - NCS Basic: DHCP Enable
        [ReferSet("LinkEstablishment")]
        [HostNode("Editable", "NCSB_DHCP_ENABLE1")]
        [ProductCPVersion(Product = ProductFamily.P25, Version = "-06.00.00")]
        public static bool NetworkSetConfig_DHCP_Editable(INode self)
        {
            var linkEstablishmentFields = self.CreateLinkEstablishmentFields();
            string type = linkEstablishmentFields.GetLinkType();
            // Same outcome as DHCP_Editable, written with EqualsOrdinal; this method is also the
            // fallback used by NetworkSetConfig_DHCP_Editable_ver_600GE when digital backhaul is
            // off.
            if (ConstraintsUtility.EqualsOrdinal(MTST_REPEATERTYPE_Lov.MSPEER.Key, type) || ConstraintsUtility.EqualsOrdinal(MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key, type))
            { 
                return true;
            }
            return false;
        }

        #endregion

        #region Validator

        [HostNode("Valid", "MTST_MTSTDHCPEN")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.ASTRO)]
        [ConsException(Source = ConsExceptionType.Equations)]
        public static bool NetworkSetConfig_DHCP_Valid(INode self)
        {
            // The ASTRO and P25 Valid entries for their respective DHCP tags share one body, so a
            // change to NetworkSetConfigDhcpValid affects both products.
            return NetworkSetConfigDhcpValid(self);
        }

        #endregion end validator

        #region Validator

        [HostNode("Valid", "NCSB_DHCP_ENABLE1")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.P25)]
        [ConsException(Source = ConsExceptionType.Equations)]
        public static bool NetworkSetConfig_DHCP_Valid1(INode self)
        {
            return NetworkSetConfigDhcpValid(self);
        }

        /// <summary>
        /// Always returns true: the outcome is reported only through the registered message, so the
        /// field itself is never marked invalid by this rule.
        /// </summary>
        private static bool NetworkSetConfigDhcpValid(INode self)
        {
            var linkEstablishmentFields = self.CreateLinkEstablishmentFields();
            string type = linkEstablishmentFields.GetLinkType();
            // Example: DHCP on with link type MSCONTROLLER registers the error; DHCP on with
            // MSPEER, or DHCP off with MSCONTROLLER, goes to the else branch.
            if (self.Cast<IBoolField>().Value && type == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                self.RegisterConcreteMessage(MessageLevel.Error, CPSErrorCodes.NETWORK_FIELDS_VALIDATION_WARNING);  
            }
            else
            {
                // Clearing in every other case removes a message left by an earlier evaluation, so
                // it disappears as soon as either DHCP or the link type changes.
                self.UnRegisterConcreteMessage();
            }

            return true;
        }

        #endregion end validator

        #region Ethernet IP
        [HostNode("Editable", "MTST_MTSTETHNTIP", "MTST_MTSTGTWYIP", "MTST_MTSTSUBMASK")]
        [ReferSet("LinkEstablishment")]
        public static bool EthernetIP_Editable(INode self)
        {
            // Starts editable and is locked only by the condition below.
            bool isEditable = true;
            var linkEstablishmentFields = self.CreateLinkEstablishmentFields();
            string linkType = linkEstablishmentFields.GetLinkType();
            // The DHCP flag is read from the sibling field of the same record, so the IP, gateway
            // and mask fields lock as soon as DHCP is switched on.
            bool dhcp = self.GetSiblingNotNull<IBoolField>("MTST_MTSTDHCPEN").IsBoolFieldEnabled();
            // Example: link type MSPEER with DHCP off stays editable; SINGLESITE locks the
            // addresses even when DHCP is off.
            if (linkType == MTST_REPEATERTYPE_Lov.SINGLESITE.Key || dhcp)
            {
                isEditable = false;
            }



            return isEditable;

        }
        #endregion
        #region Ethernet IP > RadioIP
        /// <summary>
        /// Registered as the Valid rule for both the Ethernet IP and the radio IP, so editing
        /// either one reruns the same comparison.
        /// </summary>
        [HostNode("Valid", "MTST_MTSTETHNTIP", access: ProgramModes.Normal)]
        [HostNode("Valid", "NETSET_RDIPADDR_CPS", access: ProgramModes.Normal)]
        [ReferSet("Network")][ReferSet("LinkEstablishment")]
        public static bool EthernetIP_RadioIP(INode selfNode)
        {
            // Despite its name, this variable holds the network-fields wrapper; the link type
            // comes from the separate link-establishment wrapper on the next line.
            INetworkFields linkEstablishmentFields = selfNode.CreateNetworkFields();
            var linkEstablishment = selfNode.CreateLinkEstablishmentFields();
            var linkType = linkEstablishment.GetLinkType();
            var ethIp = linkEstablishmentFields.EthernetIP;
            var radioIP = linkEstablishmentFields.RadioIP;
            var submask = linkEstablishmentFields.GatewayNetmask;
            var dhcpEn = linkEstablishmentFields.DHCP;
            // The Ethernet IP is masked with the gateway netmask before being handed to the
            // comparison helper, together with the unmasked value.
            var maskedEthernetIP = MaskIPAddress(ethIp, submask);

            // Compared against the literal "SINGLESITE" rather than the list key used elsewhere;
            // single-site links skip the check entirely and always pass.
            if (linkType != "SINGLESITE")
            {
                // When the helper returns true it has supplied the error code through its out
                // parameter; that code is reported and the field fails.
                if (IPShouldBeDiffrenertIfDHCPDisabled(out CPSErrorCodes error,dhcpEn, radioIP, submask, maskedEthernetIP, ethIp))
                {
                    selfNode.SendInvalidError(error);
                    return false;
                }
            }

            return true;
        }
        #endregion


        #region Ethernet IP > GatewayIP

        /// <summary>
        /// Registered for both the Ethernet IP and the gateway IP, so a change to either
        /// revalidates the pair.
        /// </summary>
        [HostNode("Valid", "MTST_MTSTETHNTIP", access: ProgramModes.Normal)]
        [HostNode("Valid", "MTST_MTSTGTWYIP", access: ProgramModes.Normal)]
        [ReferSet("Network")]
        public static bool EthernetIP_GateWayIP(INode selfNode)
        {
            INetworkFields linkEstablishmentFields2 = selfNode.CreateNetworkFields();
            // With DHCP on, the addresses are not user-set and the rule passes without checking.
            if (!linkEstablishmentFields2.DHCP)
            {
                var ethIp = linkEstablishmentFields2.EthernetIP;
                var gatewayIP = linkEstablishmentFields2.GatewayIP;
                var submask = linkEstablishmentFields2.GatewayNetmask;
                // Both addresses are masked with the same gateway netmask, so only their network
                // portions are compared.
                var maskedIP = MaskIPAddress(ethIp, submask);
                var maskedGateWayIP = MaskIPAddress(gatewayIP, submask);
                //IP has to be disjoint
                if (AreOnTheSameSubnet(out CPSErrorCodes error,maskedIP, maskedGateWayIP))
                {
                    // The error code comes from AreOnTheSameSubnet through its out parameter, so
                    // the message shown is chosen by that helper.
                    selfNode.SendInvalidError(error);
                    return false;
                }
            }

            return true;
        }


        #endregion

        #region Network Config Setting
        [HostNode("Editable", "NCSB_ETHERNET_IP", "NCSB_STATIC_GATEWAY_IP", "NCSB_STATIC_SUBNET_MASK", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.P25,Version = "-06.00.00")]
        public static bool NetworkConfigSettingEthernetIP_Editable(INode self)
        {
            // Same rule as EthernetIP_Editable, but for the NCSB fields and keyed to the
            // NCSB_DHCP_ENABLE1 sibling; it also serves as the fallback for the 6.0GE variant.
            bool isEditable = true;
            var linkEstablishmentFields = self.CreateLinkEstablishmentFields();
            string linkType = linkEstablishmentFields.GetLinkType();
            bool dhcp = self.GetSiblingNotNull<IBoolField>("NCSB_DHCP_ENABLE1").IsBoolFieldEnabled();
            if (linkType == MTST_REPEATERTYPE_Lov.SINGLESITE.Key || dhcp)
            {
                isEditable = false;
            }


            return isEditable;
        }

        #endregion

        #region Network Config Setting 6.0GE

        [HostNode("Editable", "NCSB_ETHERNET_IP", "NCSB_STATIC_GATEWAY_IP", "NCSB_STATIC_SUBNET_MASK", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP")]
        [ReferSet("LinkEstablishment")][ReferSet("DigitalBackhaul")]
        [ProductCPVersion(Product = ProductFamily.P25, Version = "06.00.00")]
        public static bool NetworkConfigSettingEthernetIP_Editabl_ver_600GE(INode self)
        {
            bool isEditable = true;
            bool dhcp = self.GetSiblingNotNull<IBoolField>("NCSB_DHCP_ENABLE1").IsBoolFieldEnabled();
            // Reads only the first DigitalBackhaul record and indexes it directly, so the code
            // requires at least one such record to exist.
            var digitalBackhaulStatus = self.GetRecSetOfTopLevel("DigitalBackhaul")[0];

            if (digitalBackhaulStatus.IsDigitalbackhaulEnabled())
            {
                var backhaulLinkMode = digitalBackhaulStatus.GetFieldNotNull<IListField>("DBCB_BACKHAULLINKMODE");
                // With backhaul enabled the link type is ignored: the addresses are editable only
                // when DHCP is off and the link mode is DEDICATED_LINK. Example: DHCP off in any
                // other link mode gives false.
                isEditable = !dhcp && ConstraintsUtility.EqualsOrdinal(DBCB_BACKHAULLINKMODE_Lov.DEDICATED_LINK.Key, backhaulLinkMode.Value);
            }
            else
            {
                // Backhaul disabled falls back to the older SINGLESITE/DHCP rule, so both versions
                // behave the same in that case.
                isEditable = NetworkConfigSettingEthernetIP_Editable(self);
            }

            return isEditable;
        }

        #endregion

        #region Network Config Setting 6.0GE

        [ReferSet("LinkEstablishment")][ReferSet("DigitalBackhaul")]
        [HostNode("Editable", "NCSB_DHCP_ENABLE1")]
        [ProductCPVersion(Product = ProductFamily.P25, Version = "06.00.00")]
        public static bool NetworkSetConfig_DHCP_Editable_ver_600GE(INode self)
        {
            bool isEditable = true;
            var digitalBackhaulStatus = self.GetRecSetOfTopLevel("DigitalBackhaul")[0];
            if (digitalBackhaulStatus.IsDigitalbackhaulEnabled())
            {
                var backhaulLinkMode = digitalBackhaulStatus.GetFieldNotNull<IListField>("DBCB_BACKHAULLINKMODE").Value;
                // With backhaul enabled, DHCP itself can be changed only in DEDICATED_LINK mode;
                // this pairs with the address rule above, which also requires that mode.
                isEditable = ConstraintsUtility.EqualsOrdinal(backhaulLinkMode, DBCB_BACKHAULLINKMODE_Lov.DEDICATED_LINK.Key);
            }
            else
            {
                // Backhaul disabled falls back to the link-type rule, which allows DHCP only for
                // MSPEER or MSCONTROLLER.
                isEditable = NetworkSetConfig_DHCP_Editable(self);
            }

            return isEditable;
        }

        #endregion


        #region Battery Management Server IP Value Setter

        [HostNode("PassiveValueSetter", "NETSET_BMAIPADDRESS", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")][ReferSet("Network")]
        public static void Battery_Management_Server_IP_ValueSetter_RM(INode self)
        {
            HandlerExtension.Battery_Management_Server_IP_ValueSetter(self, false);
        }

        #endregion

        #region Lip Server IP Value Setter

        [HostNode("PassiveValueSetter", "NETSET_LIPSERVERIPADDRESS", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")][ReferSet("Network")]
        public static void Lip_Server_IP_ValueSetter_RM(INode self)
        {
            HandlerExtension.Lip_Server_IP_ValueSetter(self, false);
        }

        #endregion

        #region NETSET_KMFRADIOIPADDRESS_ValueSetter_RM
        [HostNode("PassiveValueSetter", "NETSET_KMFRADIOIPADDRESS", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")][ReferSet("Network")]
        public static void NETSET_KMFRADIOIPADDRESS_ValueSetter_RM(INode self)
        {
            HandlerExtension.NETSET_KMFRADIOIPADDRESS_ValueSetter(self, false);
        }
        #endregion

        #region Bluetooth

        [HostNode("Applicable", "RC_BTENABLE")]
        [HostNode("Visible", "RC_BTENABLE")]
        [HostNode("Editable", "RC_BTENABLE")]
        [ReferSet("Radios")]
        public static bool RC_BTENABLE_Editable(INode self)
        {
            // The Bluetooth enable switch shares the feature-bit condition with the other
            // Bluetooth fields, so all of them appear and lock together.
            return self.CreateRadioIdentityFields().BTFeatureBitChecked;
            
        }
        #endregion 

        #region Forward to PCFWFLGPLUS
        [HostNode("Valid_ItemValue", "NETSET_PCFWFLGPLUS")]
        [ReferSet("Radios")][ReferSet("PCRContacts")]
        public static bool ForwardtoPC_Valid(INode self, string value)
        {
            // Only the VIABLUETOOTH choice is checked; every other value passes. Example: choosing
            // VIABLUETOOTH on a radio whose Bluetooth feature bit is unchecked reports the warning
            // and fails.
            if (value == NETSET_PCFWFLGPLUS_Lov.VIABLUETOOTH.Key &&
                !self.CreateRadioIdentityFields().BTFeatureBitChecked)
            {
                self.SendInvalidError(CPSErrorCodes.DATANET_WARNING__PCFORWADTOPCPLUS);
                return false;
            }

            return true;
        }
        #endregion 

        #region ForwardToPC 
        
        [HostNode("Applicable", "NETSET_PCFWFLGPLUS", "NETSET_PCFWFLG")]
        [HostNode("Visible", "NETSET_PCFWFLGPLUS", "NETSET_PCFWFLG")]
        [ProductCPVersion(Product = ProductFamily.GLASGOW)]
        [ReferSet("Radios")]
        public static bool ForwardToPC_ParLgt_Visible(INode self)
        {
            // For this family both forwarding fields show only when the radio identity's
            // text-message enable flag is set.
            return self.CreateRadioIdentityFields().CTMSG_TXTMSGEN;
        }

        [HostNode("Applicable", "NETSET_PCFWFLGPLUS", "NETSET_PCFWFLG")]
        [HostNode("Visible", "NETSET_PCFWFLGPLUS", "NETSET_PCFWFLG")]
        [ReferSet("Radios")][ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PARADISE)]
        public static bool ForwardToPC_Par_Visible(INode self)
        {

            var virtualRadioSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Same shape as TMSUDPPort_Applicable, but it reads the CTMSG_TXTMSGEN flag from the
            // radio identity instead of calling GetTextMsgCapable; keep the two aligned if the
            // model exceptions change.
            return (!DeviceRelatedUtil.IsParadiseTierA(virtualRadioSet) && !virtualRadioSet.IsTahitiPlus()) || self.CreateRadioIdentityFields().CTMSG_TXTMSGEN;
        }
        #endregion

        #region RadioIP_Valid (Paradise)

        [HostNode("Valid", "NETSET_RDIPADDR_CPS", access: ProgramModes.Normal)]
        [ProductCPVersion(Product = ProductFamily.PARADISEULTRA)]
        [ReferSet("Radios")]
        public static bool RadioIP_Valid_Par(INode self)
        {
            // Without the Bluetooth feature bit the radio IP is not validated at all and the rule
            // passes.
            if (!self.CreateRadioIdentityFields().BTFeatureBitChecked)
            {
                return true;
            }

            var value = self.Cast<IStrField>().Value;

            // A named constant makes the meaning of the first IsIPValid argument readable at the
            // call.
            const bool broadcastAllowed = true;

            // Passed by ref on a local copy, so any change the helper makes to the string is not
            // written back to the field.
            bool result = SharedUtility.Utility.IsIPValid(broadcastAllowed, ref value);
            if (!result)
            {
                // On failure the Paradise-specific restriction code is reported, and the helper's
                // result is returned unchanged.
                self.SendInvalidError(CPSErrorCodes.PARADISE_RADIO_IP_RESTRICTION);
            }
            return result;
        }
        #endregion

        #region SensorServiceRadioID
        [ReferSet("SensorSettings")]
        [HostNode("Editable", "NETSET_SENSORSERVICERADIOID")]
        [ProductCPVersion(Product = ProductFamily.PARADISE)]
        public static bool SensorServiceRadioID_Editable(INode self)
        {
            // Takes the first SensorSettings record and requires it to exist; the radio ID is
            // editable only while the sensor feature is enabled there.
            var sensorSettingRecord = self.GetRecSetOfTopLevel("SensorSettings")[0];
            return sensorSettingRecord.GetFieldNotNull<IBoolField>("SURC_SENSORFEATUREENABLE").Value;
        }

        [HostNode("PassiveValueSetter", "NETSET_SENSORSERVERIPADDRESS", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")]
        public static void SensorServerIP_ValueSetter_RM(INode self)
        {
            var linkHardwareType = self.CreateRadioIdentityFields().CAINetworkValue;
            var sensorServiceRadioIDHostNode = self.GetSiblingNotNull<IIntegerField>("NETSET_SENSORSERVICERADIOID");
            // The address is derived from the link hardware type and the sensor service radio ID
            // with a fixed third argument of 1, and it replaces the field's value outright.
            self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(linkHardwareType, sensorServiceRadioIDHostNode.Value, 1);
        }
        #endregion

        #region Sensor Radio ID

        [HostNode("Editable", "RC_BTPLAINHARDWAREADDRESSSENSOR")]
        [HostNode("Visible", "RC_BTPLAINHARDWAREADDRESSSENSOR")]
        [HostNode("Applicable", "RC_BTPLAINHARDWAREADDRESSSENSOR")]
        [ReferSet("VirtualRadioModel"), ReferSet("VirtualRadioOptions"), ReferSet("Network")]
        [ProductCPVersion(Product = ProductFamily.P25, Version = "21.24.00")]
        public static bool RC_BTPLAINHARDWAREADDRESSSENSOR_Visible_RM(INode self)
        {
            // All three states of the sensor hardware address follow only the Bluetooth sensor
            // license option.
            return self.CreateVirtualOptionsFields().OptionsBluetoothSensorLicenseEnabled;
        }
        #endregion

        #region Wave On Cloud
        [HostNode("Valid", "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE", access: ProgramModes.ReadOnly)]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.P25, Version = "25.22.00")]
        public static bool WaveOnCloudConfigurationFileValid_RM(INode self)
        {
            // The activation code is read from the first Radios record, not from a sibling of this
            // field.
            var radioRecord = self.GetFirstRecordOfTopLevel("Radios");
            var activationCode = radioRecord.GetChildNotNull<IStrField>("WOCCFGBLK_ACTIVATIONCODE").Value;
            var configurationFilePath = self.Cast<IStrField>().Value;
            // Fails only when an activation code exists but no configuration file is set; both
            // empty passes, and so does a file with no code.
            if (!string.IsNullOrEmpty(activationCode) && string.IsNullOrEmpty(configurationFilePath))
            {
                self.SendInvalidError(CPSErrorCodes.WAVE_ON_CLOUD_CONFIG_FILE_EMPTY_WHILE_ACTIVATION_CODE_NOT_EMPTY);
                return false;
            }

            return true;
        }

        #endregion
    }
}
