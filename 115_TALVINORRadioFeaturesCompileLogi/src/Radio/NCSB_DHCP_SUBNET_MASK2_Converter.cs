using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_DHCP_SUBNET_MASK2
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_DHCP_SUBNET_MASK2",
                      ProductFamily.MOSCOW)]
    public class NCSB_DHCP_SUBNET_MASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_DHCP_SUBNET_MASK2_Converter()
            : base("NCSB_DHCP_SUBNET_MASK", '.', 2)
        {
        }
    }
}
