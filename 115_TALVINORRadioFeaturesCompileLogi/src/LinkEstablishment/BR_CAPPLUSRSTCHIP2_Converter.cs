/*
 * Pack-only converter for one octet field of the dotted BR_CAPPLUSRSTCHIP address; its base gets
 * that field name, the '.' separator and position 2.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    [BLValueConverter("LinkEstablishment", "BR_CAPPLUSRSTCHIP2", ProductFamily.MTK, "")]
    public class BR_CAPPLUSRSTCHIP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public BR_CAPPLUSRSTCHIP2_Converter() : base("BR_CAPPLUSRSTCHIP", '.', 2)
        {

        }
    }
}
