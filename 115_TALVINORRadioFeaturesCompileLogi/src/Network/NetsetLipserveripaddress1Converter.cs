/*
 * Registers a pack-only converter for NETSET_LIPSERVERIPADDRESS1 twice: on MOTOTRBOR7 with
 * attribute string "16.00.00" and on DIMAXNG with an empty one. Both use base name
 * NETSET_LIPSERVERIPADDRESS, separator '.' and index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_LIPSERVERIPADDRESS1", ProductFamily.MOTOTRBOR7, "16.00.00")]
    [BLValueConverter("Network", "NETSET_LIPSERVERIPADDRESS1", ProductFamily.DIMAXNG, "")]
    public class NetsetLipserveripaddress1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetLipserveripaddress1Converter() : base("NETSET_LIPSERVERIPADDRESS", '.', 1) { }
    }
}
