using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NCSB_STATIC_SUBNET_1_MASK
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NCSB_STATIC_SUBNET_1_MASK",
                      ProductFamily.MOSCOW)]
    public class NCSB_STATIC_SUBNET_1_MASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NCSB_STATIC_SUBNET_1_MASK_Converter()
            : base('.', new string[] { "NCSB_STATIC_SUBNET_1_MASK0",
                                       "NCSB_STATIC_SUBNET_1_MASK1",
                                       "NCSB_STATIC_SUBNET_1_MASK2",
                                       "NCSB_STATIC_SUBNET_1_MASK3" })
        {
        }
    }
}
