using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP",
                      ProductFamily.MOSCOW)]
    public class NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP_Converter()
            : base('.', new string[] { "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP0",
                                       "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP1",
                                       "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP2",
                                       "NCSB_STATIC_PRIMARY_DNS_SERVER_1_IP3" })
        {
        }
    }
}
