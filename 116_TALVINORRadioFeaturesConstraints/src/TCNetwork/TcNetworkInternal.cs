/*
 * Checks and derives the TC network addresses of a settings node, all keyed off the sibling field
 * cmss_ip_base. Networkmask_Valid checks only the first part of the netmask. EthernetIP_Valid
 * rejects an internal base IP that equals cmss_ip_base or one of the next ReservedAddresses
 * addresses. The four passive setters rewrite their own string field from cmss_ip_base by adding
 * 1, 1, 4 or 5 to its last part, and the first two also append BASEUDPPORT or BASEUDPPORT + 15.
 * The addresses they produce therefore fall inside that reserved range.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.TCNetwork
{
    [ConstraintSettingClass("TCNetwork", ConstraintLevel.Internal)]
    public static class TcNetworkInternal
    {
        #region Fields
        private const int ReservedAddresses = 5;
        #endregion

        [HostNode("Valid", "cmss_ip_netmask")]
        public static bool Networkmask_Valid(INode self)
        {
            string[] parts = self.Cast<IStrField>().Value.Split('.');
            int result;

            var flag = parts != null &&
            parts.Any() &&
            int.TryParse(parts[0], out result) &&
            result > 0;
            if (!flag)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_INVALID_ETH_NETMASK_VALUE);
            }

            return flag;
        }

        [HostNode("Valid", "internal_base_ip")]
        public static bool EthernetIP_Valid(INode self)
        {
            //this function calculate the next count ip address from the value ip,like "192.168.3.0", "192.168.3.1", "192.168.3.2", "192.168.3.3", "192.168.3.4", "192.168.3.5"
            List<string> GetNextIps(string ip, int count)
            {
                string[] ipParts = ip.Split(new char[] { '.' });
                // Requires at least four dot-separated parts with a numeric last part; otherwise
                // the index or int.Parse throws instead of reporting a validation error.
                int lastPartValue = int.Parse(ipParts[3]);
                List<string> ips = new List<string>();
                for (int i = 0; i <= count; i++)
                {
                    ipParts[3] = (lastPartValue + i).ToString();
                    ips.Add(String.Join(".", ipParts));
                }

                return ips;
            }

            var ip = self.Cast<IStrField>().Value;
            var restIPs = GetNextIps(self.Parent.GetField("cmss_ip_base").Cast<IStrField>().Value, 
                ReservedAddresses);
            // The error carries the whole reserved list joined by commas, so every blocked address
            // is shown together.
            if (restIPs.Contains(ip))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_INVALID_ETH_BASIC_IP_ADDRESS_CONSTRIANT,
                    String.Join(",", restIPs));
                return false;
            }

            return true;
        }

        [HostNode("PassiveValueSetter", "CONTROLLERIP")]
        public static void ControllerIP_ValueSetter(INode self)
        {
            string[] networkipParts = self.GetSiblingNotNull<IStrField>("cmss_ip_base").Value.Split(new char[] { '.' });
            string controllerPart4 = (Convert.ToInt32(networkipParts[3], NumberFormatInfo.InvariantInfo) + 1).ToString(NumberFormatInfo.InvariantInfo);
            string port = self.GetSiblingNotNull<IIntegerField>("BASEUDPPORT").Value.ToString(NumberFormatInfo.InvariantInfo);

            self.Cast<IStrField>().Value = FormattableString.Invariant($"{networkipParts[0]}.{networkipParts[1]}.{networkipParts[2]}.{controllerPart4}:{port}");
        }

        [HostNode("PassiveValueSetter", "PRESENCEIP")]
        public static void PRESENCEIP_ValueSetter(INode self)
        {
            string[] networkipParts = self.GetSiblingNotNull<IStrField>("cmss_ip_base").Value.Split(new char[] { '.' });
            string presencePart4 = (Convert.ToInt32(networkipParts[3], NumberFormatInfo.InvariantInfo) + 1).ToString(NumberFormatInfo.InvariantInfo);
            var port = self.GetSiblingNotNull<IIntegerField>("BASEUDPPORT").Value + 15;

            self.Cast<IStrField>().Value = networkipParts[0] + "." + networkipParts[1] + "." + networkipParts[2] + "." + presencePart4 + ":" + port.ToString(NumberFormatInfo.InvariantInfo);
        }

        [HostNode("PassiveValueSetter", "VRCGATEWAYIP")]
        public static void VRCGatewayIP_ValueSetter(INode self)
        {
            string[] networkipParts = self.GetSiblingNotNull<IStrField>("cmss_ip_base").Value.Split(new char[] { '.' });
            string vrcgatewayPart4 = (Convert.ToInt32(networkipParts[3], NumberFormatInfo.InvariantInfo) + 4).ToString(NumberFormatInfo.InvariantInfo);
            
            self.Cast<IStrField>().Value = networkipParts[0] + "." + networkipParts[1] + "." + networkipParts[2] + "." + vrcgatewayPart4;
        }

        [HostNode("PassiveValueSetter", "SYSTEMAIP")]
        public static void SystemAdvisorIP_ValueSetter(INode self)
        {
            string[] networkipParts = self.GetSiblingNotNull<IStrField>("cmss_ip_base").Value.Split(new char[] { '.' });
            string vrcgatewayPart4 = (Convert.ToInt32(networkipParts[3], NumberFormatInfo.InvariantInfo) + 5).ToString(NumberFormatInfo.InvariantInfo);
            
            self.Cast<IStrField>().Value = networkipParts[0] + "." + networkipParts[1] + "." + networkipParts[2] + "." + vrcgatewayPart4;
        }
    }
}
