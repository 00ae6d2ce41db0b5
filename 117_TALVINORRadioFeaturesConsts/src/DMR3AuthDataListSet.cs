/*
 * Holds three constant key strings, all prefixed DMR3SAC_, for a domain ID, an IP address and a
 * port number.
 */
#pragma warning disable 1591
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3AuthDataListSet
    {
        public const string DomainID = "DMR3SAC_DOMAIN_ID";
        public const string IP = "DMR3SAC_IPADDRESS";
        public const string Port = "DMR3SAC_PORTNUMBER";
    }
}
