/*
 * Declares the IP helpers. Some members work on addresses and masks as text, and others convert
 * between dotted text and UInt32. The checks report a failure through an out CPSErrorCodes as well
 * as through their bool or void result.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using System;

    /// <summary>
    /// IP address, mask and subnet checks; IpAddressRelatedUtil forwards to the current one.
    /// </summary>
    public interface IIpAddressRelatedUtility
    {
        string CalcMask(string ipAddress);
        string GetResetIpAddress(int caiNetwork, int radioID, int offset);
        /// <summary>
        /// Pairs with Value2IP, which turns a UInt32 back into text; this direction takes a UInt32
        /// argument besides the address text.
        /// </summary>
        UInt32 IP2Value(UInt32 val, string ip);
        string Value2IP(UInt32 val);
        bool ValidateIPConfiguration(string ipAddress, string gatewayIp, string subnetMask);
        /// <summary>
        /// Returns nothing, so the outcome reaches the caller only through errorCode, which C#
        /// requires every normal return to assign.
        /// </summary>
        void ValidateIPSettings(IBLDocument doc, IStrField ethernetIp, IStrField gatewayIp, IStrField gatewayMask, IBoolField dhcp, out CPSErrorCodes errorCode);
        bool AreOnTheSameSubnet(out CPSErrorCodes errorCode, string maskedEthernetIp, string maskedGatewayIp);
        bool IPShouldBeDiffrenertIfDHCPDisabled(out CPSErrorCodes errorCode, bool dhcpEnable, string accessoryIP, string gatewayNetmask, string maskedEthernetIP, string ethernetIP);
        string GetMask(string addressPart, string maskPart);
        string MaskIPAddress(string ipAddress, string netMask);
    }
}
