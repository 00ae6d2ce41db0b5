/*
 * Pack-only converter for octet position 0 of the dotted MTST_MTSTITMDRYETHNTIP address, built
 * from the joined field name and the '.' separator.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;

    [BLValueConverter("LinkEstablishment", "MTST_MTSTITMDRYETHNTIP0", (ProductFamily)54, "")]
    public class MTST_MTSTITMDRYETHNTIP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_MTSTITMDRYETHNTIP0_Converter() : base("MTST_MTSTITMDRYETHNTIP", '.', 0)
        {
        }
    }
}
