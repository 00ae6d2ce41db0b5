using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_DHCP_PRIMARY_DNS_SERVER_IP
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_DHCP_PRIMARY_DNS_SERVER_IP",
                      ProductFamily.MOSCOW)]
    public class NCSB__DHCP_PRIMARY_DNS_SERVER_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB__DHCP_PRIMARY_DNS_SERVER_IP_Converter()
            : base('.', new string[] { "NCSB_DHCP_PRIMARY_DNS_SERVER_IP0",
                                       "NCSB_DHCP_PRIMARY_DNS_SERVER_IP1",
                                       "NCSB_DHCP_PRIMARY_DNS_SERVER_IP2",
                                       "NCSB_DHCP_PRIMARY_DNS_SERVER_IP3" })
        {
        }
    }
}
