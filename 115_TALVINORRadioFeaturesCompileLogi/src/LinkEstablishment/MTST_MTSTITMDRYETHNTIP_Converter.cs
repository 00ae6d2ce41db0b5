/*
 * Unpack-only converter that rebuilds the dotted MTST_MTSTITMDRYETHNTIP address by joining its
 * four octet fields with '.', listed from position 0 to 3 to match the pack-only octet converters.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    [BLValueConverter("LinkEstablishment", "MTST_MTSTITMDRYETHNTIP", (ProductFamily)54, "")]
    public class MTST_MTSTITMDRYETHNTIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public MTST_MTSTITMDRYETHNTIP_Converter() : base('.', "MTST_MTSTITMDRYETHNTIP0", "MTST_MTSTITMDRYETHNTIP1", "MTST_MTSTITMDRYETHNTIP2", "MTST_MTSTITMDRYETHNTIP3")
        {
        }
    }
}
