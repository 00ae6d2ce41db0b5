/*
 * Validates DNS host names in DNS address list items and keeps the stored length field in step
 * with the name. A name must be non-empty and no longer than 253 characters. It must also match
 * the label pattern and must not end in an all-digit label. Any failure raises ERR_212500001.
 */
using System.Text.RegularExpressions;
using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.DNSAddressListItems
{
    [ConstraintSettingClass("DNSAddressListItems", ConstraintLevel.Internal)]
    public static class DNSAddressListItems_Internal
    {
        const int MAXLENGTH = 253;
        /// <summary>
        /// Each label has 1 to 63 letters, digits or inner hyphens, and at least two dot-separated
        /// labels are required, so "radio.local" matches but "radio" and "-a.b" do not.
        /// </summary>
        const string DNSREGULAR = "^([a-zA-Z0-9]([a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9])?\\.){1,126}([a-zA-Z0-9]([a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9])?)$";
        //the last label is all numeric
        const string LASTLABELALLNUMERICREGULAR = "\\.([0-9])+$";

        [HostNode("Valid", "DNSAB_DNSADDRESSOCTETS")]
        public static bool DNSAddressHostname_Valid(INode self)
        {           
            bool isValueValid = ValidateDNS((self as IStrField).Value);
            if (!isValueValid)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_212500001);
            }
            return isValueValid;
        }

        [HostNode("PassiveValueSetter", "DNSAB_DNSADDRESSLENGTH")]
        public static void DNSAB_DNSADDRESSLENGTH_ValueSetter(INode self)
        {
            // The length is the character count of the octets string; for example, "radio.local"
            // gives 11.
            var OctetsNode= self.GetSibling("DNSAB_DNSADDRESSOCTETS") as IStrField;
            (self as IIntegerField).Value = OctetsNode.Value.Length;
        }

        private static bool ValidateDNS(string  sDNSValue)
        {
            if (string.IsNullOrEmpty(sDNSValue))
            {
                return false;
            }
            if (sDNSValue.Length > MAXLENGTH)
            {
                return false;
            }

            if (!Regex.IsMatch(sDNSValue, DNSREGULAR))
            {
                return false;
            }

            if (Regex.IsMatch(sDNSValue, LASTLABELALLNUMERICREGULAR))
            {
                return false;
            }


            return true;
        }
    }
}
