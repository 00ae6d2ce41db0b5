using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_ETHERNET_1_IP3
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_ETHERNET_1_IP3",
                      ProductFamily.MOSCOW)]
    public class NCSB_ETHERNET_1_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_ETHERNET_1_IP3_Converter()
            : base("NCSB_ETHERNET_1_IP", '.', 3)
        {
        }
    }
}
