/*
 * Registers an unpack-only converter for NCSB_STATIC_SUBNET_MASK on ASTRO25CAPACITYMAX, the base
 * name its indexed converters use. It passes separator '.' and parts NCSB_STATIC_SUBNET_MASK0 to
 * NCSB_STATIC_SUBNET_MASK3 in index order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticSubnetMaskConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NcsbStaticSubnetMaskConverter() : base('.', new[] { "NCSB_STATIC_SUBNET_MASK0", "NCSB_STATIC_SUBNET_MASK1", "NCSB_STATIC_SUBNET_MASK2", "NCSB_STATIC_SUBNET_MASK3" }) { }
    }
}
