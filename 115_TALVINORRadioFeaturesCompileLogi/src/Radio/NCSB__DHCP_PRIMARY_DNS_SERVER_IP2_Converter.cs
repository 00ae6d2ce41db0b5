using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_DHCP_PRIMARY_DNS_SERVER_IP2
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_DHCP_PRIMARY_DNS_SERVER_IP2",
                      ProductFamily.MOSCOW)]
    public class NCSB__DHCP_PRIMARY_DNS_SERVER_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB__DHCP_PRIMARY_DNS_SERVER_IP2_Converter()
            : base("NCSB_DHCP_PRIMARY_DNS_SERVER_IP", '.', 2)
        {
        }
    }
}
