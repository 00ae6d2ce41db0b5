/*
 * Holds three constant key strings: two share the RTCAB_ prefix, while Server_ID uses mixed case
 * and no prefix.
 */
#pragma warning disable 1591
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3BackupTCAddrSet
    {
        public const string RTCAB_IPADDRESS = "RTCAB_IPADDRESS";
        public const string RTCAB_PORTNUMBER = "RTCAB_PORTNUMBER";
        public const string Server_ID = "Server_ID";
    }
}
