/*
 * Holds network setting rules shared across products. The PreCheck rules stop blank or placeholder
 * text before it is stored, and report through PostVolatileMessage instead of SendInvalidError.
 * The Editable rules read list and bool siblings. The data-route destination rule reuses
 * DeviceDatabaseEraseOnPowerUp_Par_V0600_Editable, so those fields also depend on the permanent
 * discoverable flag. The three NTP rules split editability between the DHCP and DNS flags. The
 * accessory IP is recomputed from the radio IP, and the radio IP is checked with SharedUtility.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints.Radios;
using SharedUtility;
using System;

namespace TALVINOR.RadioFeatures.Constraints.Network
{
    [ConstraintSettingClass("Network", ConstraintLevel.InterProduct)]
    public static class Network_Internal
    {
        #region Valid
        /// <summary>
        /// Prevent empty input
        /// </summary>
        [HostNode("PreCheck4SetValue", "RC_BTPPFXPINHSP")]
        [HostNode("PreCheck4SetValue", "RC_BTPPFXPINSPP")]
        public static bool HSPFixedPin_PreCheck(INode self, string value)
        {
            // Null, empty and whitespace-only input are all rejected, for example "   ". Any other
            // text, such as "1234", passes this step.
            if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.NetworkError_BTHSPPIN);
                return false;
            }
            return true;
        }

        [HostNode("PreCheck4SetValue", "RC_BTPHWADDRHSP")]
        [HostNode("PreCheck4SetValue", "RC_BTPHWADDRSPP")]
        [HostNode("PreCheck4SetValue", "RC_BTHWADDRSPPPTT")]
        public static bool RemoteHSPAddress_PreCheck(INode self, string value)
        {
            // Besides blank input, the exact string ":::::" is rejected. Any other non-blank text
            // passes, because no address format is checked here.
            if((string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value)) || value == ":::::")
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.NetworkError_InavaildRemoteHSPHost);
                return false;
            }
            return true;
        }
        #endregion
        #region Editable
        [HostNode("Editable", "NETSET_WINDOWSIZEFORDATAMODEM")]
        [HostNode("Editable", "GPS_LOCATIONREPEATERLATITUDE")]
        [HostNode("Editable", "GPS_LOCATIONREPEATERLONGITUDE")]
        public static bool DataModemWindowSize_Editable(INode self)
        {
            // All three fields share this rule and lock whenever the sibling system type is NONE.
            // The sibling must exist as a list field.
            var systemType = self.GetSibling("NETSET_SYSTEMTYPEFORDATAMODEM") as IListField;
            bool result = true;
            if (systemType.Value == NETSET_SYSTEMTYPEFORDATAMODEM_Lov.NONE.Key)
            {
                result = false;
            }
            return result;
        }

        [HostNode("Editable", "RC_BTDVCDBERSPO")]
        [HostNode("Editable", "NETSET_DTRTDEST")]
        [ProductCPVersionAttribute(Product = ProductFamily.RM, Version ="00.06.00")]
        public static bool DeviceDatabaseEraseOnPowerUp_Par_V0600_Editable(INode self)
        {
            bool result = false;
            // These fields are editable only while SURC_BTPERMANENTDISCOVERABLEENABLE is off, for
            // the product and version named in the attribute.
            if (!(self.GetSibling("SURC_BTPERMANENTDISCOVERABLEENABLE") as IBoolField).Value)
            {
                result = true;
            }
            return result;
        }

        [HostNode("Editable", "NETSET_DTRTDESTNETTYPE")]
        [HostNode("Editable", "NETSET_DTRTDESTRADIOID")]
        [HostNode("Editable", "NETSET_BTDTRTIPADDR")]
        [HostNode("Editable", "NETSET_BTDTRTUDP")]
        public static bool NETSET_DTRTDESTNETTYPE_Editable(INode self)
        {
            bool result = false;
            // Both conditions must hold. Because && short-circuits, the discoverable flag is read
            // only when the destination is DATAROUTIP. The direct call applies that sibling check
            // to these four fields as well.
            if ((self.GetSibling("NETSET_DTRTDEST") as IListField).Value == NETSET_DTRTDEST_Lov.DATAROUTIP.Key && DeviceDatabaseEraseOnPowerUp_Par_V0600_Editable(self))
            {
                result = true;
            }
            return result;
        }

        [HostNode("Editable", "NETSET_USBINDTRTDESTNETTYPE")]
        [HostNode("Editable", "NETSET_USBINDTRTDESTRADIOID")]
        [HostNode("Editable", "NETSET_USBINDTRTIPADDR")]
        [HostNode("Editable", "NETSET_USBINDTRTUDP")]
        public static bool DestinationNetworkType_NETSET_USBINDTRTDESTNETTYPE_Editable(INode self)
        {
            bool result = false;
            // Unlike the non-USB destination rule above, this one checks only its own destination
            // and never the discoverable flag.
            if ((self.GetSibling("NETSET_USBINDTRTDEST") as IListField).Value == NETSET_USBINDTRTDEST_Lov.DATAROUTIP.Key)
            {
                result = true;
            }
            return result;
        }

        [HostNode("Editable", "RMPG_USERNAME")]
        public static bool Username_Editable(INode self)
        {
            bool valueRTNAllowed = false;

            // The username can only be edited while RMPG_FEATUREEN is on.
            if ((self.GetSibling("RMPG_FEATUREEN") as IBoolField).Value)
            {
                valueRTNAllowed = true;
            }
            return valueRTNAllowed;
        }

        [HostNode("Editable", "NCSB_DNSNTPENABLE1")]
        [ProductCPVersionAttribute(Product = ProductFamily.WAVE)]
        public static bool NTPDNS_Editable(INode self)
        {
            // Turning on DHCP NTP locks the DNS NTP switch, whatever value it holds.
            return !(self.GetSibling("NCSB_DHCP_NTP_ENABLE1") as IBoolField).Value;
        }

        [HostNode("Editable", "NCSB_STATIC_NTP_SERVER_IP")]
        [ProductCPVersionAttribute(Product = ProductFamily.WAVE)]
        public static bool NTPServerIP_Editable(INode self)
        {
            bool valueRTNAllowed = true;
            var dhcpNtpEnable = self.GetSibling("NCSB_DHCP_NTP_ENABLE1") as IBoolField;
            var dnsNtpEnable = self.GetSibling("NCSB_DNSNTPENABLE1") as IBoolField;

            // The static server IP needs both flags off. Together with the next rule, at most one
            // of the two server fields is editable at a time: DHCP on locks both, DNS on leaves
            // only the DNS address, and both off leaves only the static IP.
            if ((dhcpNtpEnable.Value == false) && (dnsNtpEnable.Value == false))
            {
                valueRTNAllowed = true;
            }
            else
            {
                valueRTNAllowed = false;
            }
            return valueRTNAllowed;
        }
        [HostNode("Editable", "NCSB_NTPSERVERDNSISH")]
        [ProductCPVersionAttribute(Product = ProductFamily.WAVE)]
        public static bool NTPDNSAddress_Editable(INode self)
        {
            bool valueRTNAllowed = true;
            var dhcpNtpEnable = self.GetSibling("NCSB_DHCP_NTP_ENABLE1") as IBoolField;
            var dnsNtpEnable = self.GetSibling("NCSB_DNSNTPENABLE1") as IBoolField;

            // The DNS address is editable only when DHCP NTP is off and DNS NTP is on. Every other
            // combination of the two flags locks it.
            if ( (dhcpNtpEnable.Value == false) && (dnsNtpEnable.Value == true))
            {
                valueRTNAllowed = true;
            }
            else
            {
                valueRTNAllowed = false;
            }

            return valueRTNAllowed;
        }
        #endregion
        #region PassiveValueSetter
        [HostNode("PassiveValueSetter", "NETSET_ACCEIPADDR_CPS", EnabledInRMMode = false)]
        public static void AccessoryIP_ValueSetter(INode self)
        {
            // Every run overwrites the accessory IP with a value computed from the radio IP
            // sibling by Radios_Internal.CalcIP with arguments 3 and 1, discarding any typed
            // value.
            IStrField radioIPField = self.GetSibling("NETSET_RDIPADDR_CPS") as IStrField;
            (self as IStrField).Value = Radios_Internal.CalcIP(radioIPField.Value, 3, 1);
        }
        #endregion

        #region Valid
        [HostNode("Valid", "NETSET_RDIPADDR_CPS", EnabledInRMMode = false)]
        public static bool RadioIP_Valid(INode self)
        {
            // The field text is passed by ref under the name error. Only the returned flag is used
            // here, and a false result sends the radio IP error.
            string error = (self as IStrField).Value;
            bool result = SharedUtility.Utility.IsIPValid(false, ref error, false);
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.RadioError_InvalidRadioIPAddress);
            }
            return result;
        }
        #endregion
    }
}
