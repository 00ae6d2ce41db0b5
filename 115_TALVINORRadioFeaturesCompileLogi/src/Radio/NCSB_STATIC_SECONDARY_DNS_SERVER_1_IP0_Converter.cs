using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP0
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP0",
                      ProductFamily.MOSCOW)]
    public class NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP0_Converter()
            : base("NCSB_STATIC_SECONDARY_DNS_SERVER_1_IP", '.', 0)
        {
        }
    }
}
