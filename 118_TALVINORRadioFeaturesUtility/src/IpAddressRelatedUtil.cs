/*
 * IpAddressRelatedUtil is a static facade that forwards each call to one shared
 * IIpAddressRelatedUtility, created on first use or swapped in through the setter.
 * IpAddressRelatedUtility, the default implementation, converts between dotted-quad text and
 * 32-bit values, picks a classful mask, and builds a reset address from a radio id. It masks
 * addresses octet by octet, and ValidateIPSettings uses that masking for its subnet comparisons.
 * ValidateIPSettings reads fields from the document's top-level records and runs three checks in a
 * fixed order, reporting the first failure through errorCode.
 */
using System;
using System.Globalization;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Utility to handle IP Address related functionalities.
    /// </summary>
    public static class IpAddressRelatedUtil
    {
        /// <summary>
        /// Shared by the getter and the setter, so a replacement never interleaves with the first
        /// lazy creation.
        /// </summary>
        private static readonly object _lockObj = new object();

        private static IIpAddressRelatedUtility _utility;
        /// <summary>
        /// Utility instance. 
        /// You can replace with mockup during unit test.
        /// </summary>
        public static IIpAddressRelatedUtility Utility
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once an instance exists,
                // and the inner test stops two racing threads from each creating one.
                if (_utility == null)
                {
                    lock (_lockObj)
                    {
                        if (_utility == null)
                        {
                            _utility = new IpAddressRelatedUtility();
                        }
                    }
                }

                return _utility;
            }

            set
            {
                // Assigning null here makes the next get create a fresh default
                // IpAddressRelatedUtility.
                lock (_lockObj)
                {
                    _utility = value;
                }
            }
        }

        /// <summary>
        /// Each static method below only delegates to Utility, so a replaced instance takes effect
        /// on the very next call.
        /// </summary>
        public static string CalcMask(string ipAddress)
        {
            return Utility.CalcMask(ipAddress);
        }

        public static string GetResetIpAddress(int caiNetwork, int radioID, int offset)
        {
            return Utility.GetResetIpAddress(caiNetwork, radioID, offset);
        }

        public static UInt32 IP2Value(UInt32 val, string ip)
        {
            return Utility.IP2Value(val, ip);
        }

        public static string Value2IP(UInt32 val)
        {
            return Utility.Value2IP(val);
        }

        public static bool ValidateIPConfiguration(string ipAddress, string gatewayIp, string subnetMask)
        {
            return Utility.ValidateIPConfiguration(ipAddress, gatewayIp, subnetMask);
        }

        public static void ValidateIPSettings(IBLDocument doc, IStrField ethernetIp, IStrField gatewayIp, IStrField gatewayMask, IBoolField dhcp, out CPSErrorCodes errorCode)
        {
            Utility.ValidateIPSettings(doc, ethernetIp, gatewayIp, gatewayMask, dhcp, out errorCode);
        }

        public static bool AreOnTheSameSubnet(out CPSErrorCodes errorCode, string maskedEthernetIp, string maskedGatewayIp)
        {
            return Utility.AreOnTheSameSubnet(out errorCode, maskedEthernetIp, maskedGatewayIp);
        }

        public static bool IPShouldBeDiffrenertIfDHCPDisabled(out CPSErrorCodes errorCode, bool dhcpEnable, string accessoryIP, string gatewayNetmask, string maskedEthernetIP, string ethernetIP)
        {
            return Utility.IPShouldBeDiffrenertIfDHCPDisabled(out errorCode, dhcpEnable, accessoryIP, gatewayNetmask, maskedEthernetIP, ethernetIP);
        }

        public static string GetMask(string addressPart, string maskPart)
        {
            return Utility.GetMask(addressPart, maskPart);
        }

        public static string MaskIPAddress(string ipAddress, string netMask)
        {
            return Utility.MaskIPAddress(ipAddress, netMask);
        }
    }

    internal class IpAddressRelatedUtility : IIpAddressRelatedUtility
    {
        public string CalcMask(string ipAddress)
        {
            uint result = IP2Value(0, ipAddress);

            UInt32 netMask = 0xFFFFFF00;
            if ((result & 0x80000000) == 0)
            {
                netMask = 0xFF000000;
            }
            else if ((result & 0xC0000000) == 0x80000000)
            {
                netMask = 0xFFFF0000;
            }

            return Value2IP(netMask);
        }

        private static string ConvertRadioID2IPAddr(int radioID)
        {
            var ipAddr = string.Empty;

            for (int i = 0; i < 4; i++)
            {
                int subnetIP = radioID & 0xFF;
                ipAddr = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", subnetIP, ipAddr);
                radioID = radioID >> 8;
            }

            ipAddr = ipAddr.TrimEnd('.');

            return ipAddr;
        }

        public string GetResetIpAddress(int caiNetwork, int radioID, int offset)
        {
            // A zero radio id short-circuits to the all-zero address without any conversion.
            if (radioID == 0)
            {
                return "0.0.0.0";
            }

            string ipAddr = ConvertRadioID2IPAddr(radioID);
            string[] strArray = ipAddr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            strArray[0] = (caiNetwork + offset).ToString(NumberFormatInfo.InvariantInfo);
            string remaining = ipAddr.Substring(ipAddr.IndexOf(".", StringComparison.Ordinal));

            return strArray[0] + remaining;
        }

        public UInt32 IP2Value(UInt32 val, string ip)
        {
            int dotPos = ip.IndexOf(".", StringComparison.OrdinalIgnoreCase);
            string part = ip;

            if (dotPos > 0)
            {
                part = ip.Substring(0, dotPos);
            }

            UInt32 v = val * 256 + Convert.ToUInt32(part, NumberFormatInfo.InvariantInfo);

            if (dotPos > 0)
            {
                v = IP2Value(v, ip.Substring(dotPos + 1));
            }

            return v;
        }

        public string Value2IP(UInt32 val)
        {
            UInt32 p0 = (val & 0xff000000) / 0x1000000;
            UInt32 p1 = (val & 0xff0000) / 0x10000;
            UInt32 p2 = (val & 0xff00) / 0x100;
            UInt32 p3 = val & 0xff;

            return p0.ToString(NumberFormatInfo.InvariantInfo) + "." + p1.ToString(NumberFormatInfo.InvariantInfo) + "." +
                   p2.ToString(NumberFormatInfo.InvariantInfo) + "." + p3.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Returns true when the address and the gateway mask to the same network text, compared as
        /// ordinary strings.
        /// </summary>
        public bool ValidateIPConfiguration(string ipAddress, string gatewayIp, string subnetMask)
        {
            string radioIP = MaskIPAddress(ipAddress, subnetMask);
            string gatewayIP = MaskIPAddress(gatewayIp, subnetMask);

            return radioIP.Equals(gatewayIP);
        }

        /// <summary>
        /// Returns nothing; the result is errorCode, which is Success or the code of the first
        /// check that failed.
        /// </summary>
        public void ValidateIPSettings(IBLDocument doc, IStrField ethernetIp, IStrField gatewayIp, IStrField gatewayMask, IBoolField dhcp, out CPSErrorCodes errorCode)
        {
            IStrField accessoryIP = null;
            IStrField ethIP = null;
            IStrField gatewayNetmask = null;
            IStrField gatewayIP = null;
            IBoolField dhcpEnable = null;
            IStrField restChannelIP = null;
            IIntegerField restChannelUDPPort = null;

            IRecord rd = doc.Root.GetFirstRecordOfTopLevel("Radios");
            IRecord net = doc.Root.GetFirstRecordOfTopLevel("Network");
            IRecord le = doc.Root.GetFirstRecordOfTopLevel("LinkEstablishment");

            // In CPS mode the accessory address comes from the Network record, otherwise from the
            // Radios record.
            if (BllContext.DefaultContext.IsCpsMode())
            {
                accessoryIP = net.GetChildNotNull<IStrField>("NETSET_ACCEIPADDR_CPS");
            }
            else
            {
                accessoryIP = rd.GetChildNotNull<IStrField>("NETSET_ACCEIPADDR");
            }

            ethIP = ethernetIp;
            gatewayIP = gatewayIp;
            gatewayNetmask = gatewayMask;
            dhcpEnable = dhcp;
            restChannelIP = le.GetChildNotNull<IStrField>("BR_CAPPLUSRSTCHIP");
            restChannelUDPPort = le.GetChildNotNull<IIntegerField>("BR_CAPPLUSRSTCHUDPPT");

            string maskedEthernetIP = MaskIPAddress(ethIP.Value, gatewayNetmask.Value);
            // Despite its name, maskedAccessoryIP holds the masked gateway address, and it is
            // passed below as the gateway argument.
            string maskedAccessoryIP = MaskIPAddress(gatewayIP.Value, gatewayNetmask.Value);
            string maskedRestChannelIP = string.Empty;
            bool restIPSupport = false;

            IRecord vro = doc.Root.GetFirstRecordOfTopLevel("VirtualRadioOptions");

            IBoolField satRxSupport = vro.GetChildNotNull<IBoolField>("OPTIONS_CFS_SATELLITERECEIVER");
            IBoolField lcpSupport = vro.GetChildNotNull<IBoolField>("OPTIONS_CFS_LCP");
            // GetChild with as yields null when the option is missing or is not a bool. In that
            // case rest-channel support stays false even when the satellite or LCP option is set.
            IBoolField capplusSupport = vro.GetChild("OPTIONS_CFS_CAPPLUS") as IBoolField;

            if (capplusSupport != null)
            {

                if (satRxSupport.Value || capplusSupport.Value || lcpSupport.Value)
                {
                    if (!"0.0.0.0".Equals(restChannelIP.Value, StringComparison.Ordinal))
                    {
                        restIPSupport = true;
                        maskedRestChannelIP = MaskIPAddress(restChannelIP.Value, gatewayNetmask.Value);
                    }
                }
            }

            // Order matters: the subnet checks run first, then the accessory-versus-Ethernet
            // checks, and each returns true on failure with errorCode already set. Only when both
            // pass does the rest-channel result become the final errorCode.
            if (ValidateDhcpDisabled(out errorCode, dhcpEnable, maskedEthernetIP, maskedAccessoryIP, 
                maskedRestChannelIP, restIPSupport)) return;

            if (IPShouldBeDiffrenertIfDHCPDisabled(out errorCode, dhcpEnable.Value, accessoryIP.Value, gatewayNetmask.Value, 
                maskedEthernetIP, ethIP.Value)) return;
            errorCode = ValidateRestChannelIpAndUdp(accessoryIP, ethIP, dhcpEnable, restChannelIP, restChannelUDPPort, le, restIPSupport);
        }

        /// <summary>
        /// Returns true and sets an error only when DHCP is off. With rest-channel support, both
        /// the Ethernet and rest-channel addresses must mask equal to the gateway; otherwise only
        /// the Ethernet address is compared, through AreOnTheSameSubnet.
        /// </summary>
        private bool ValidateDhcpDisabled(
            out CPSErrorCodes errorCode, IBoolField dhcpEnable, string maskedEthernetIP, string maskedGatewayIP, 
            string maskedRestChannelIP, bool supportsRestChannelIP)
        {
            if (!dhcpEnable.Value)
            {
                if (supportsRestChannelIP)
                {
                    if (!maskedEthernetIP.Equals(maskedGatewayIP) || !maskedRestChannelIP.Equals(maskedGatewayIP))
                    {
                        errorCode = CPSErrorCodes.RestChannelIPAndEthernetIPMustBeOnTheSameSubnet;
                        return true;
                    }
                }
                else if (AreOnTheSameSubnet(out errorCode, maskedEthernetIP, maskedGatewayIP))
                {
                    return true;
                }
            }

            errorCode = CPSErrorCodes.Success;
            return false;
        }

        /// <summary>
        /// The return value means "error found": true with AccessoryIPMustBeOnTheSameSubnet when
        /// the masked strings differ, false with Success when they match.
        /// </summary>
        public bool AreOnTheSameSubnet(out CPSErrorCodes errorCode, string maskedEthernetIp, string maskedGatewayIp)
        {
            if (!maskedEthernetIp.Equals(maskedGatewayIp))
            {
                errorCode = CPSErrorCodes.AccessoryIPMustBeOnTheSameSubnet;
                return true;
            }

            errorCode = CPSErrorCodes.Success;
            return false;
        }

        /// <summary>
        /// Applies only with DHCP off and returns true on a conflict. An accessory address
        /// identical to the Ethernet address fails first; after that, an accessory that masks to
        /// the same network as the Ethernet address also fails, so the two must sit on different
        /// subnets.
        /// </summary>
        public bool IPShouldBeDiffrenertIfDHCPDisabled(out CPSErrorCodes errorCode, bool dhcpEnable, string accessoryIP, string gatewayNetmask,
            string maskedEthernetIP, string ethernetIP)
        {
            if (!dhcpEnable)
            {
                if (accessoryIP.Equals(ethernetIP))
                {
                    errorCode = CPSErrorCodes.AccessoryIPAndEthernetIPShouldBeDifferent;
                    return true;
                }

                string maskedAccessoryIP = MaskIPAddress(accessoryIP, gatewayNetmask);
                if (maskedAccessoryIP.Equals(maskedEthernetIP))
                {
                    errorCode = CPSErrorCodes.AccessoryIPEthernetIPChannelHaveConflicts;
                    return true;
                }
            }

            errorCode = CPSErrorCodes.Success;
            return false;
        }

        /// <summary>
        /// Does nothing unless rest-channel support was detected. The Ethernet comparison applies
        /// only with DHCP off, but the accessory comparison and the UDP port check against
        /// MTST_MTSTUDPPT always apply.
        /// </summary>
        private static CPSErrorCodes ValidateRestChannelIpAndUdp(
            IStrField accessoryIP, IStrField ethernetIP, IBoolField dhcpEnable, IStrField restChannelIP,
            IIntegerField restChannelUDPPort, IRecord le, bool supportsRestChannelIP)
        {
            if (supportsRestChannelIP)
            {
                if (!dhcpEnable.Value && restChannelIP.Value.Equals(ethernetIP.Value))
                {
                    return CPSErrorCodes.RestChannelIPAndEthernetIPMustBeDifferent;
                }

                if (restChannelIP.Value.Equals(accessoryIP.Value))
                {
                    return CPSErrorCodes.RestChannelIPAndAccessoryIPMustBeDifferent;
                }

                IIntegerField lewsUDPPort = le.GetChildNotNull<IIntegerField>("MTST_MTSTUDPPT");
                if (lewsUDPPort.Value == restChannelUDPPort.Value)
                {
                    // RestChannelUDPPort And LEWS UDP Port Must Be Different
                    return CPSErrorCodes.MTSTUDPPTAndRestChannelUDPPortMustBeDifferent;
                }
            }

            return CPSErrorCodes.Success;
        }
        /// <summary>
        /// ANDs one octet with its mask octet and returns the decimal text. Example: "130" with
        /// "128" gives "128", and "192" with "255" gives "192". Values above 255 make
        /// Convert.ToByte throw OverflowException, and non-digits make it throw FormatException.
        /// </summary>
        public string GetMask(string addressPart, string maskPart)
        {
            // Use Convert instead of Byte.Parse

            return (Convert.ToByte(addressPart, CultureInfo.InvariantCulture) & Convert.ToByte(maskPart, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
        }

        public string MaskIPAddress(string ipAddress, string netMask)
        {
            int currentIndex = 0;
            int currentMaskIndex = 0;
            string maskedResult;

            var strBuilder = new System.Text.StringBuilder();

            for (int i = 0; i < 4; i++)
            {
                if (i < 3)
                {
                    maskedResult = MaskIPAddress1To3Octets(ipAddress, netMask, ref currentIndex, ref currentMaskIndex);
                }
                else
                {
                    maskedResult = MaskIPAddress4thOctet(ipAddress, netMask, currentIndex, currentMaskIndex);
                }

                strBuilder.Append(maskedResult);
            }

            return strBuilder.ToString();
        }

        private string MaskIPAddress1To3Octets(string ipAddress, string netMask, ref int currentIndex, ref int currentMaskIndex)
        {
            // Each search starts at the index left by the previous octet, so the strings are never
            // re-split.
            int dotIndex = ipAddress.IndexOf(".", currentIndex, StringComparison.Ordinal);
            int maskDotIndex = netMask.IndexOf(".", currentMaskIndex, StringComparison.Ordinal);

            // A missing dot in either string throws ArgumentOutOfRangeException, with -1 as the
            // message.
            if (dotIndex == -1)
            {
                throw new ArgumentOutOfRangeException("ipAddress", dotIndex.ToString(CultureInfo.InvariantCulture));
            }

            if (maskDotIndex == -1)
            {
                throw new ArgumentOutOfRangeException("netMask", maskDotIndex.ToString(CultureInfo.InvariantCulture));
            }

            string maskedResult = GetMask(ipAddress.Substring(currentIndex, dotIndex - currentIndex),
                           netMask.Substring(currentMaskIndex, maskDotIndex - currentMaskIndex)) + ".";

            // The pre-increment moves both indices one past the dot, which is where the next octet
            // starts.
            currentIndex = ++dotIndex;
            currentMaskIndex = ++maskDotIndex;

            return maskedResult;
        }

        private string MaskIPAddress4thOctet(string ipAddress, string netMask, int currentIndex, int currentMaskIndex)
        {
            // Throws when nothing follows the third dot, as in "1.2.3.". Text after the third dot
            // that has more dots reaches GetMask whole and fails there.
            if (currentIndex > (ipAddress.Length - 1))
            {
                throw new LegacyCommonException(
                    CommonErrorCode.ArrayIndexOutOfRange,
                    FormattableString.Invariant($"{nameof(currentIndex)}: {currentIndex} > {nameof(ipAddress.Length)} - 1: {ipAddress.Length - 1}"));
            }
            if (currentMaskIndex > (netMask.Length - 1))
            {
                throw new LegacyCommonException(
                    CommonErrorCode.ArrayIndexOutOfRange,
                    FormattableString.Invariant($"{nameof(currentMaskIndex)}: {currentMaskIndex} > {nameof(netMask.Length)} - 1: {netMask.Length - 1}"));
            }
            return GetMask(ipAddress.Substring(currentIndex, ipAddress.Length - currentIndex),
                netMask.Substring(currentMaskIndex, netMask.Length - currentMaskIndex));
        }
    }
}
