/*
 * Validates a DNS host name string and keeps a sibling integer field equal to that string's
 * length. ValidateDNS runs its checks in order and returns false at the first one that fails: a
 * non-empty value, at most 253 characters, a match on the label-structure pattern, a last label
 * that is not all digits, and no run of two or more hyphens. The validator posts RC_003797 when
 * the string fails.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.Constraints.DNSAddressListItems
{
    [ConstraintSettingClassAttribute("DNSAddressListItems", ConstraintLevel.LocalLevel)]
    public static class DnsAddressListItemsInternal
    {
        /// <summary>
        /// Each label is 1 to 63 letters, digits or hyphens and must start and end with a letter or
        /// digit. At least one dotted label must come before the final label, so "a-b.com" matches,
        /// while "-ab.com", "localhost" and "host.com." do not.
        /// </summary>
        private static readonly Regex _regDnsRegular = new Regex(@"^([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.){1,126}([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?)$", RegexOptions.Compiled | RegexOptions.Singleline);
        private static readonly Regex _regLastLableAllNumbers = new Regex(@"\.([0-9])+$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// The structural pattern allows inner hyphens in any number, so "a--b.com" only fails
        /// here.
        /// </summary>
        private static readonly Regex _regConsecutiveHyphens = new Regex(@"[\-]{2,}", RegexOptions.Compiled | RegexOptions.Singleline);

        private const int MAXLENGTH = 253;

        [HostNode("Valid", "DNSAB_DNSADDRESSOCTETS")]
        public static bool DNSAddressHostname_Valid(INode self)
        {
            bool ret = ValidateDNS(self.Cast<IStrField>().Value);
            if (!ret)
            {
                self.SendInvalidError(CPSErrorCodes.RC_003797);
            }
            return ret;
        }

        [HostNode("PassiveValueSetter", "DNSAB_DNSADDRESSLENGTH")]
        public static void DNSAB_DNSADDRESSLENGTH_ValueSetter(INode self)
        {
            var dnsNodeInfo = self.GetSiblingNotNull<IStrField>("DNSAB_DNSADDRESSOCTETS");

            // The length is counted in string characters, so "a.example" sets 9.
            self.Cast<IIntegerField>().Value = dnsNodeInfo.Value.Length;
        }

        private static bool ValidateDNS(string sDNSValue)
        {
            if (string.IsNullOrEmpty(sDNSValue))
            {
                return false;
            }

            if (sDNSValue.Length > MAXLENGTH)
            {
                return false;
            }

            if (!(_regDnsRegular.IsMatch(sDNSValue)))
            {
                return false;
            }

            if (_regLastLableAllNumbers.IsMatch(sDNSValue))
            {
                return false;
            }

            if (_regConsecutiveHyphens.IsMatch(sDNSValue))
            {
                return false;
            }

            return true;
        }
    }
}
