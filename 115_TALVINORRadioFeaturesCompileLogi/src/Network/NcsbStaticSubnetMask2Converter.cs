/*
 * Registers a pack-only converter for NCSB_STATIC_SUBNET_MASK2 on ASTRO25CAPACITYMAX, configured
 * with base name NCSB_STATIC_SUBNET_MASK, separator '.' and index 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK2", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticSubnetMask2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticSubnetMask2Converter() : base("NCSB_STATIC_SUBNET_MASK", '.', 2) { }
    }
}
