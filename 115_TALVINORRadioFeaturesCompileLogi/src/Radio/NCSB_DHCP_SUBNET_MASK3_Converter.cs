using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_DHCP_SUBNET_MASK3
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_DHCP_SUBNET_MASK3",
                      ProductFamily.MOSCOW)]
    public class NCSB_DHCP_SUBNET_MASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_DHCP_SUBNET_MASK3_Converter()
            : base("NCSB_DHCP_SUBNET_MASK", '.', 3)
        {
        }
    }
}
