/*
 * For MtstMchrd, registers MTST_MTSTGTWYIP on the shared unpack-only concat base.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTGTWYIP", ProductFamily.MtstMchrd)]
    public class GatewayipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the separator '.' and part fields 0 to 3 in order.
        /// </summary>
        public GatewayipConverter()
            : base('.', "MTST_MTSTGTWYIP0", "MTST_MTSTGTWYIP1", "MTST_MTSTGTWYIP2", "MTST_MTSTGTWYIP3")
        {
        }
    }
}
