namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains constant value of DNS Address List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DNSAddressListItemsSet
    {
        /// <summary>
        /// The member is called Hostname, but its value is the octets field.
        /// </summary>
        public const string DNSAddressHostname = @"DNSAB_DNSADDRESSOCTETS";
        public const string DNSAB_DNSADDRESSLENGTH = @"DNSAB_DNSADDRESSLENGTH";
        /// <summary>
        /// IP3 down to IP0 are four separate fields, one for each resolved address part.
        /// </summary>
        public const string DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP3 = @"DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP3";
        public const string DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP2 = @"DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP2";
        public const string DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP1 = @"DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP1";
        public const string DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP0 = @"DNSAB_DNSRESOLVEDINTERMEDIARYETHERNETIP0";
    }
}
