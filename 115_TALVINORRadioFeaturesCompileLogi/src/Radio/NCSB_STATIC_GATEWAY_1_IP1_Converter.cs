using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_STATIC_GATEWAY_1_IP1
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_STATIC_GATEWAY_1_IP1",
                      ProductFamily.MOSCOW)]
    public class NCSB_STATIC_GATEWAY_1_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_STATIC_GATEWAY_1_IP1_Converter()
            : base("NCSB_STATIC_GATEWAY_1_IP", '.', 1)
        {
        }
    }
}
