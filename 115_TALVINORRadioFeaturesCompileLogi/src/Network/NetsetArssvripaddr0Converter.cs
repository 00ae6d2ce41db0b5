/*
 * Registers a pack-only converter for NETSET_ARSSVRIPADDR0 on MOTOTRBOCAPACITYPLUS, configured
 * with base name NETSET_ARSSVRIPADDR, separator '.' and index 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ARSSVRIPADDR0", ProductFamily.MOTOTRBOCAPACITYPLUS, "")]
    public class NetsetArssvripaddr0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetArssvripaddr0Converter() : base("NETSET_ARSSVRIPADDR", '.', 0) { }
    }
}
