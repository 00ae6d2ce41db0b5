/*
 * Registers a pack-only converter for NETSET_ARSSVRIPADDR3 on MOTOTRBOCAPACITYPLUS, configured
 * with base name NETSET_ARSSVRIPADDR, separator '.' and index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ARSSVRIPADDR3", ProductFamily.MOTOTRBOCAPACITYPLUS, "")]
    public class NetsetArssvripaddr3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetArssvripaddr3Converter() : base("NETSET_ARSSVRIPADDR", '.', 3) { }
    }
}
