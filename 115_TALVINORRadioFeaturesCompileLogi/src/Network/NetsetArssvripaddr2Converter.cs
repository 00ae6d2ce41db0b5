/*
 * Registers a pack-only converter for NETSET_ARSSVRIPADDR2 on MOTOTRBOCAPACITYPLUS, configured
 * with base name NETSET_ARSSVRIPADDR, separator '.' and index 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ARSSVRIPADDR2", ProductFamily.MOTOTRBOCAPACITYPLUS, "")]
    public class NetsetArssvripaddr2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetArssvripaddr2Converter() : base("NETSET_ARSSVRIPADDR", '.', 2) { }
    }
}
