/*
 * Registers a pack-only converter for NCSB_STATIC_SUBNET_MASK1 on ASTRO25CAPACITYMAX, configured
 * with base name NCSB_STATIC_SUBNET_MASK, separator '.' and index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK1", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticSubnetMask1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticSubnetMask1Converter() : base("NCSB_STATIC_SUBNET_MASK", '.', 1) { }
    }
}
