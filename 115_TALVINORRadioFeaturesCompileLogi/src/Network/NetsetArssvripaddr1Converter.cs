/*
 * Registers a pack-only converter for NETSET_ARSSVRIPADDR1 on MOTOTRBOCAPACITYPLUS, configured
 * with base name NETSET_ARSSVRIPADDR, separator '.' and index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ARSSVRIPADDR1", ProductFamily.MOTOTRBOCAPACITYPLUS, "")]
    public class NetsetArssvripaddr1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetArssvripaddr1Converter() : base("NETSET_ARSSVRIPADDR", '.', 1) { }
    }
}
