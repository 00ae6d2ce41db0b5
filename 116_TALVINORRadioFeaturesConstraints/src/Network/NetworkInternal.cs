/*
 * Holds the internal constraint handlers for the Network settings, each bound to one or more
 * fields by HostNode attributes. Pre-checks block empty Bluetooth pins and hardware addresses
 * before a value is set. Editable handlers lock fields based on sibling switches such as the
 * system type, the destination or the NTP sources. CPS-read setters and validators derive or check
 * IP addresses, mostly by delegating to HandlerExtension. Some editable rules call each other, so
 * changing one can change another field's state.
 */
using System;
using System.Linq;

using BL.Core.Interface;
using BL.Core.Interface.Enums;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using SharedUtility;

namespace TALVINOR.RadioFeatures.Constraints.Network
{
    [ConstraintSettingClass(nameof(Network), ConstraintLevel.Internal)]
    public static class NetworkInternal
    {
        #region

        [HostNode("PreCheck4SetValue", "RC_BTPPFXPINHSP")]
        [HostNode("PreCheck4SetValue", "RC_BTPPFXPINSPP")]
        public static bool HSPFixedPin_PreCheck(INode self, string value)
        {
            // Shared by both fixed-pin fields. Null, empty or whitespace-only input such as "  "
            // posts a Prohibit volatile message and returns false, so the value is not set.
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Prohibit, CPSErrorCodes.SSC_ERROR_BTPP_FIXED_PIN_EMPTY_NOT_ALLOW);

                return false;
            }

            return true;
        }

        [HostNode("PreCheck4SetValue", "RC_BTPHWADDRHSP")]
        [HostNode("PreCheck4SetValue", "RC_BTPHWADDRSPP")]
        [HostNode("PreCheck4SetValue", "RC_BTHWADDRSPPPTT")]
        public static bool RemoteHSPAddress_PreCheck(INode self, string value)
        {
            // The literal ":::::" has separators but no digits and is rejected like an empty
            // value; any other string passes this check.
            if (string.IsNullOrWhiteSpace(value) || string.Equals(":::::", value, StringComparison.Ordinal))
            {
                self.PostVolatileMessage(MessageLevel.Prohibit, CPSErrorCodes.SSC_ERROR_BTPP_HW_ADDR_EMPTY_NOT_ALLOW);

                return false;
            }

            return true;
        }

        #endregion

        #region

        [HostNode("Editable", "NETSET_WINDOWSIZEFORDATAMODEM")]
        [HostNode("Editable", "GPS_LOCATIONREPEATERLATITUDE")]
        [HostNode("Editable", "GPS_LOCATIONREPEATERLONGITUDE")]
        public static bool DataModemWindowSize_Editable(INode self)
        {
            // Shared by the window size and both repeater GPS fields. All three are locked while
            // the data-modem system type is NONE and open for any other type.
            IListField systemTypeFld = self.GetSiblingNotNull<IListField>("NETSET_SYSTEMTYPEFORDATAMODEM");

            bool retValue = true;

            if (systemTypeFld.Value == NETSET_SYSTEMTYPEFORDATAMODEM_Lov.NONE.Key)
            {
                retValue = false;
            }

            return retValue;
        }

        [HostNode("Editable", "RC_BTDVCDBERSPO")]
        [HostNode("Editable", "NETSET_DTRTDEST")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO, Version = "00.06.00")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO_ION)]
        public static bool DeviceDatabaseEraseOnPowerUp_Par_V0600_Editable(INode self)
        {
            bool retValue = false;
            // Also called by NETSET_DTRTDESTNETTYPE_Editable, so a change here also changes the
            // editability of the four destination fields. These fields are editable only while the
            // permanent-discoverable switch is off.
            IBoolField DiscoverableFld = self.GetSiblingNotNull<IBoolField>("SURC_BTPERMANENTDISCOVERABLEENABLE");
            
            if (!DiscoverableFld.Value)
            {
                retValue = true;
            }

            return retValue;
        }

        [HostNode("Editable", "NETSET_DTRTDESTNETTYPE")]
        [HostNode("Editable", "NETSET_DTRTDESTRADIOID")]
        [HostNode("Editable", "NETSET_BTDTRTIPADDR")]
        [HostNode("Editable", "NETSET_BTDTRTUDP")]
        public static bool NETSET_DTRTDESTNETTYPE_Editable(INode self)
        {
            bool retValue = false;

            if (self.GetSiblingNotNull<IListField>("NETSET_DTRTDEST").Value == NETSET_DTRTDEST_Lov.DATAROUTIP.Key)
            {
                // Needs both the DATAROUTIP destination and permanent discovery off; with
                // discovery on, the four fields stay locked even under DATAROUTIP.
                retValue = true && DeviceDatabaseEraseOnPowerUp_Par_V0600_Editable(self);
            }

            return retValue;
        }

        [HostNode("Editable", "NETSET_USBINDTRTDESTNETTYPE")]
        [HostNode("Editable", "NETSET_USBINDTRTDESTRADIOID")]
        [HostNode("Editable", "NETSET_USBINDTRTIPADDR")]
        [HostNode("Editable", "NETSET_USBINDTRTUDP")]
        public static bool DestinationNetworkType_NETSET_USBINDTRTDESTNETTYPE_Editable(INode self)
        {
            bool retValue = false;

            // Same pattern as the Bluetooth destination fields but for the USB destination, and
            // without the discovery condition.
            if (self.GetSiblingNotNull<IListField>("NETSET_USBINDTRTDEST").Value == NETSET_USBINDTRTDEST_Lov.DATAROUTIP.Key)
            {
                retValue = true;
            }

            return retValue;
        }

        [HostNode("Editable", "RMPG_USERNAME")]
        public static bool Username_Editable(INode self)
        {
            bool retValue = false;

            if (self.GetSiblingNotNull<IBoolField>("RMPG_FEATUREEN").Value)
            {
                retValue = true;
            }

            return retValue;
        }


        [HostNode("Editable", "NCSB_DNSNTPENABLE1")]
        [ProductCPVersion(Product = ProductFamily.CGM)]
        public static bool NTPDNS_Editable(INode self)
        {
            // DNS for NTP can be chosen only while NTP is not taken from DHCP.
            return !self.GetSiblingNotNull<IBoolField>("NCSB_DHCP_NTP_ENABLE1").Value;
        }

        [HostNode("Editable", "NCSB_STATIC_NTP_SERVER_IP")]
        [ProductCPVersion(Product = ProductFamily.CGM)]
        public static bool NTPServerIP_Editable(INode self)
        {
            bool status = true;

            IBoolField _dhcpNTPFld = self.GetSiblingNotNull<IBoolField>("NCSB_DHCP_NTP_ENABLE1");
            IBoolField _ntpDNSFld = self.GetSiblingNotNull<IBoolField>("NCSB_DNSNTPENABLE1");

            // The condition reduces to DHCP NTP on or DNS NTP on, so the static server IP is
            // editable only when both are off. For example, DHCP off with DNS on locks it.
            if (true == _dhcpNTPFld.Value || (false == _dhcpNTPFld.Value && true == _ntpDNSFld.Value))
            {
                status = false;
            }
            else
            {
                status = true;
            }

            return status;
        }


        [HostNode("Editable", "NCSB_NTPSERVERDNSISH")]
        [ProductCPVersion(Product = ProductFamily.CGM)]
        public static bool NTPDNSAddress_Editable(INode self)
        {
            bool status = true;

            IBoolField _dhcpNTPFld = self.GetSiblingNotNull<IBoolField>("NCSB_DHCP_NTP_ENABLE1");
            IBoolField _ntpDNSFld = self.GetSiblingNotNull<IBoolField>("NCSB_DNSNTPENABLE1");

            // Editable exactly in the DHCP-off, DNS-on case that locks NTPServerIP_Editable, so
            // the static IP and the DNS address are never editable together.
            if (false == _dhcpNTPFld.Value && true == _ntpDNSFld.Value)
            {
                status = true;
            }
            else
            {
                status = false;
            }

            return status;
        }

        #endregion

        #region

        [HostNode("PassiveValueSetter", "NETSET_ACCEIPADDR_CPS", ProgramModes.CpsRead)]
        public static void AccessoryIP_ValueSetter(INode self)
        {
            IStrField RIF = self.GetSiblingNotNull<IStrField>("NETSET_RDIPADDR_CPS");

            // The accessory IP is recomputed from the radio IP by Radios.RadiosInternal.CalcIP
            // with arguments 3 and 1, replacing this field's value each time the setter runs in
            // CPS read mode.
            self.Cast<IStrField>().Value = Radios.RadiosInternal.CalcIP(RIF.Value, 3, 1);
        }

        [HostNode("Valid", "NETSET_RDIPADDR_CPS", ProgramModes.CpsRead)]
        public static bool RadioIP_Valid(INode self)
        {
            string ip = self.Cast<IStrField>().Value;
            // IsIPValid takes the address by ref, but only its boolean result is used and the
            // field is not written back. On failure the handler sends the invalid-IP error and
            // returns false.
            bool valid = SharedUtility.Utility.IsIPValid(false, ref ip, false);
            if (!valid)
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_INVALID_IP_ADDRESS);
            }
            return valid;
        }

        [HostNode("PassiveValueSetter", "NETSET_XCMPSERVERIPADDRESS", ProgramModes.CpsRead)]
        public static void XCMPServerIP_ValueSetter_CPS(INode self)
        {
            // Each CPS-read setter in this region only forwards to the matching HandlerExtension
            // method with true, so the derivation logic lives there.
            HandlerExtension.XCMPServerIP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "OC_ARSMNTIPADDR", ProgramModes.CpsRead)]
        public static void ARSMonitoringIP_ValueSetter_CPS(INode self)
        {
            HandlerExtension.ARSMonitoringIP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_TMSGWIPADDR", ProgramModes.CpsRead)]
        public static void TMSIP_ValueSetter_CPS(INode self)
        {
            HandlerExtension.TMSIP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_ARSSVRIPADDR", ProgramModes.CpsRead)]
        public static void ARSIP_ValueSetter_CPS(INode self)
        {
            HandlerExtension.ARSIP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_BMAIPADDRESS", ProgramModes.CpsRead)]
        public static void Battery_Management_Server_IP_ValueSetter_CPS(INode self)
        {
            HandlerExtension.Battery_Management_Server_IP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_LIPSERVERIPADDRESS", ProgramModes.CpsRead)]
        public static void Lip_Server_IP_ValueSetter_CPS(INode self)
        {
            HandlerExtension.Lip_Server_IP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_KMFRADIOIPADDRESS", ProgramModes.CpsRead)]
        public static void NETSET_KMFRADIOIPADDRESS_ValueSetter_CPS(INode self)
        {
            HandlerExtension.NETSET_KMFRADIOIPADDRESS_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_BTDTRTIPADDR", ProgramModes.CpsRead)]
        public static void DestinationIP_ValueSetter_CPS(INode self)
        {
            HandlerExtension.DestinationIP_ValueSetter(self, true);
        }

        [HostNode("PassiveValueSetter", "NETSET_USBINDTRTIPADDR", ProgramModes.CpsRead)]
        public static void DestinationIP_NETSET_USBINDTRTIPADDR_ValueSetter_CPS(INode self)
        {
            HandlerExtension.DestinationIP_NETSET_USBINDTRTIPADDR_ValueSetter(self, true);
        }

        [HostNode("Valid", "NETSET_INTERNALRADIOSUBNET")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO_ION)]
        public static bool InternalRadioSubnet_Valid(INode self)
        {
            IStrField _internalRadioSubnetFld = self.Cast<IStrField>();

            //try to convert to ip address
            if (ConstraintsUtility.Convert2IPAddress(_internalRadioSubnetFld.Value + ".0") == null)
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_THE_SYNC_IP_IS_INVALID);
                return false;
            }

            //try to check if it's class c
            uint v;
            // Only the first dotted part decides the class: 192 through 223 passes, so "200.1.1"
            // is accepted and "10.1.1" sends the subnet error. A first part that does not parse as
            // uint returns false without a message.
            if (uint.TryParse(_internalRadioSubnetFld.Value.Split(new char[] { '.' })[0], out v))
            {
                //192~223
                if (v < 192 || v > 223)
                {
                    self.SendInvalidError(CPSErrorCodes.SSC_ERROR_INTERNAL_RADIO_SUBNET_NOT_VALID);
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        [HostNode("Valid", "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS", ProgramModes.CpsRead)]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO, Version = "25.22.00")]
        public static bool WaveOnCloudConfigurationFileValid_CPS(INode self)
        {
            // In CPS upgrade mode the check is skipped and any content passes.
            if (BllContext.DefaultContext.IsCpsUpgradeMode())
            {
                return true;
            }
            bool activation_code_exist = !string.IsNullOrEmpty(self.GetSiblingNotNull<IStrField>("WOCCFGBLK_ACTIVATIONCODE_CPS").Value);
            bool config_file_exist = !string.IsNullOrEmpty(self.Cast<IStrField>().Value);
            // Fails only when there is an activation code but no configuration file; a file
            // without a code, or neither one, passes.
            if (activation_code_exist == true && config_file_exist == false)
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_WOC_CONFIG_FILE_REQUIRED);
                return false;
            }
            return true;
        }

        #endregion

    }
}
