/*
 * Registers a Network converter for the MTST_MTSTGTWYIP field. Its base receives a '.' separator
 * and the four part-field names MTST_MTSTGTWYIP0 to MTST_MTSTGTWYIP3, listed in position order.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTGTWYIP", ProductFamily.MOTOTRBO_V2, "")]
    public class GatewayIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public GatewayIP_Converter()
            : base('.', new string[] { "MTST_MTSTGTWYIP0", "MTST_MTSTGTWYIP1", "MTST_MTSTGTWYIP2", "MTST_MTSTGTWYIP3" })
        {
            
        }
    }
}
