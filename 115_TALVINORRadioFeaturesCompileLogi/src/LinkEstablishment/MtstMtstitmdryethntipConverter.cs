/*
 * Registers the unpack-only converter for MTST_MTSTITMDRYETHNTIP on MOTOTRBO and Limitation,
 * giving its base the separator '.' and the four part fields that the index 0 to 3 converters are
 * registered for.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]56512
    * [CMP_ID]9095
    * *************************************
    * 
    * <MATRIX_CP_COMMAND>
    * */
    [BLValueConverter("LinkEstablishment", "MTST_MTSTITMDRYETHNTIP", (ProductFamily.MOTOTRBO|ProductFamily.Limitation), "")]
    public class MtstMtstitmdryethntipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Part names run in index order 0 to 3, and the separator matches the one the per-part
        /// converters pass, so keep both in step when changing either side.
        /// </summary>
        public MtstMtstitmdryethntipConverter() : base('.', "MTST_MTSTITMDRYETHNTIP0","MTST_MTSTITMDRYETHNTIP1","MTST_MTSTITMDRYETHNTIP2","MTST_MTSTITMDRYETHNTIP3")
        {
        }
    }
}
