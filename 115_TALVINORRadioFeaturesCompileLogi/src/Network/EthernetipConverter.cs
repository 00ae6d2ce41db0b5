/*
 * For MtstMchrd, registers MTST_MTSTETHNTIP on the shared unpack-only concat base.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTETHNTIP", ProductFamily.MtstMchrd)]
    public class EthernetipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the separator '.' and part fields 0 to 3 in order.
        /// </summary>
        public EthernetipConverter()
            : base('.', "MTST_MTSTETHNTIP0", "MTST_MTSTETHNTIP1", "MTST_MTSTETHNTIP2", "MTST_MTSTETHNTIP3")
        {
        }
    }
}
