/*
 * Registers the converter for LinkEstablishment field BR_CAPPLUSRSTCHIP2 on Stingray and
 * Limitation, giving the shared base the source field BR_CAPPLUSRSTCHIP, separator '.' and index
 * 2.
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
    [BLValueConverter("LinkEstablishment", "BR_CAPPLUSRSTCHIP2", (ProductFamily.Stingray|ProductFamily.Limitation), "")]
    public class BrCapplusrstchip2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Index 2 matches the trailing digit of the registered field name; the source name and
        /// separator are shared with the other CHIP converters.
        /// </summary>
        public BrCapplusrstchip2Converter() : base("BR_CAPPLUSRSTCHIP", '.', 2)
        {
        }
    }
}
