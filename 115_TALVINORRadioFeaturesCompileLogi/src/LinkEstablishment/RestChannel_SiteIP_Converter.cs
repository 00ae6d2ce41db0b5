/*
 * Unpack-only converter that joins the four BR_CAPPLUSRSTCHIP octet fields, positions 0 to 3, with
 * '.' into the dotted BR_CAPPLUSRSTCHIP address.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    [BLValueConverter("LinkEstablishment", "BR_CAPPLUSRSTCHIP", ProductFamily.MTK, "")]
    public class RestChannel_SiteIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public RestChannel_SiteIP_Converter() : base('.', "BR_CAPPLUSRSTCHIP0", "BR_CAPPLUSRSTCHIP1", "BR_CAPPLUSRSTCHIP2", "BR_CAPPLUSRSTCHIP3")
        {

        }
    }
}
