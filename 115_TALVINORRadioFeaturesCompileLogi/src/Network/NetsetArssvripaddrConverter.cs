/*
 * Registers an unpack-only converter for NETSET_ARSSVRIPADDR on MOTOTRBOCAPACITYPLUS, the base
 * name its indexed converters use. It passes separator '.' and parts NETSET_ARSSVRIPADDR0 to
 * NETSET_ARSSVRIPADDR3 in order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ARSSVRIPADDR", ProductFamily.MOTOTRBOCAPACITYPLUS, "")]
    public class NetsetArssvripaddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NetsetArssvripaddrConverter() : base('.', new[] { "NETSET_ARSSVRIPADDR0", "NETSET_ARSSVRIPADDR1", "NETSET_ARSSVRIPADDR2", "NETSET_ARSSVRIPADDR3" }) { }
    }
}
