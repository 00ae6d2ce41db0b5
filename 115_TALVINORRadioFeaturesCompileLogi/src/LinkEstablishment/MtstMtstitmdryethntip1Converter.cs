/*
 * Registers the converter for LinkEstablishment field MTST_MTSTITMDRYETHNTIP1 on MOTOTRBO and
 * Limitation, giving the pack-only base the source field MTST_MTSTITMDRYETHNTIP, separator '.' and
 * index 1.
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
    [BLValueConverter("LinkEstablishment", "MTST_MTSTITMDRYETHNTIP1", (ProductFamily.MOTOTRBO|ProductFamily.Limitation), "")]
    public class MtstMtstitmdryethntip1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Index 1 matches the trailing digit of the registered field name and the second name that
        /// the combined converter lists.
        /// </summary>
        public MtstMtstitmdryethntip1Converter() : base("MTST_MTSTITMDRYETHNTIP", '.', 1)
        {
        }
    }
}
