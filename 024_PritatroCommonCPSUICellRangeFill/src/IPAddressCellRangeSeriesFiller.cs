/*
 * Produces IPv4 address series by stepping the network part of each address according to its
 * classful range, leaving the other bits unchanged. A first octet of 0–127 steps the first octet,
 * 128–191 steps the second, and 192–223 steps the third. Addresses are handled as unsigned 32-bit
 * numbers with the first octet in the top byte, and hyphens in the input are read as dots. Only
 * the TryDoIncrement overloads produce values.
 */
using System;
using System.Globalization;
using System.Net;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class IPAddressCellRangeSeriesFiller : CellRangeSeriesFiller<string>
    {
        public IPAddressCellRangeSeriesFiller() : this(string.Empty)
        {
        }

        public IPAddressCellRangeSeriesFiller(string name, bool autoCorrect = false) : base(name, autoCorrect)
        {
        }

        /// <summary>
        /// Returns one unit of the lowest network octet for the mask; for example, the three-octet
        /// mask gives 0x100, which bumps the third octet.
        /// </summary>
        private long GetIncrementAddend(long mask)
        {
            switch(mask)
            {
                case 0xff_00_00_00: return 0x01_00_00_00;
                case 0xff_ff_00_00: return 0x00_01_00_00;
                case 0xff_ff_ff_00: return 0x00_00_01_00;
                default: throw new ArgumentOutOfRangeException(nameof(mask), string.Format(CultureInfo.InvariantCulture, "Mask: 0x{0:X}", mask));
            }
        }

        /// <summary>
        /// A first octet above 223 (0xdf) throws, and TryDoIncrement turns that into a false
        /// result.
        /// </summary>
        private long GetMask(long address)
        {
            var firstOctet = (int)(address >> 24) & 0xff;
            
            if(firstOctet >= 0x00 && firstOctet <= 0x7f) { return 0xff_00_00_00; }
            else if(firstOctet >= 0x80 && firstOctet <= 0xbf) { return 0xff_ff_00_00; }
            else if(firstOctet >= 0xc0 && firstOctet <= 0xdf) { return 0xff_ff_ff_00; }

            throw new ArgumentOutOfRangeException(nameof(address), string.Format(CultureInfo.InvariantCulture, "First Octet: {0}", firstOctet));
        }

        private long GetMaxValue(long mask)
        {
            switch(mask)
            {
                case 0xff_00_00_00: return 0x7f_00_00_00;
                case 0xff_ff_00_00: return 0xbf_ff_00_00;
                case 0xff_ff_ff_00: return 0xdf_ff_ff_00;
                default: throw new ArgumentOutOfRangeException(nameof(mask), string.Format(CultureInfo.InvariantCulture, "Mask: 0x{0:X}", mask));
            }
        }

        private long GetMask(string address)
        {
            return GetMask(GetAddressValue(address));
        }

        #region Overrides of CellRangeFillBase

        private long GetAddressValue(string addressStr)
        {
            var addr = IPAddress.Parse(addressStr);
            return (uint)IPAddress.HostToNetworkOrder(unchecked((int)addr.Address));
        }

        protected override bool TryParseValue(string value, out string parsedValue)
        {
            // The out value carries the dot-normalized text even when parsing fails.
            parsedValue = value.Replace('-', '.');
            return IPAddress.TryParse(parsedValue, out var ipAddr);
        }

        protected override bool TryDoIncrement(string oldValue, out string newValue)
        {
            return TryDoIncrement(oldValue, 1, out newValue);
        }

        protected override bool TryDoIncrement(string oldValue, int count, out string newValue)
        {
            try
            {
                // Standardizing on an unsigned 32 bit quantity.
                var oldAddr = GetAddressValue(oldValue);
                var mask = GetMask(oldAddr);
                var addend = GetIncrementAddend(mask);
                var maxValue = GetMaxValue(mask);

                for (int i = 0; i < count; ++i)
                {
                    if ((oldAddr & mask) == 0xdf_ff_ff_00)
                    {
                        oldAddr &= ~mask;
                    }
                    else
                    {
                        oldAddr += addend;
                    }
                }

                // Reverses the byte swap so the IPAddress constructor receives the octets in its
                // own stored order.
                var newAddr = (uint)IPAddress.HostToNetworkOrder(unchecked((int)oldAddr));
                newValue = new IPAddress(newAddr).ToString();
            }
            catch (Exception)
            {
                // Any parse or range failure lands here, and the null value makes the method
                // return false.
                newValue = null;
            }
            return newValue != null;
        }

        protected override string ParseValue(string value)
        {
            return value.Replace('-', '.');
        }

        protected override string DoIncrement(string value)
        {
            // Not supported in this class; both DoIncrement overloads throw NotSupportedException.
            throw new NotSupportedException();
        }

        protected override string DoIncrement(string value, int count)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
