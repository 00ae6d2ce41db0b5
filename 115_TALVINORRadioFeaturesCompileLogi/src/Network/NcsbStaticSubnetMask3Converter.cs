/*
 * Registers a pack-only converter for NCSB_STATIC_SUBNET_MASK3 on ASTRO25CAPACITYMAX, configured
 * with base name NCSB_STATIC_SUBNET_MASK, separator '.' and index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK3", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticSubnetMask3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticSubnetMask3Converter() : base("NCSB_STATIC_SUBNET_MASK", '.', 3) { }
    }
}
