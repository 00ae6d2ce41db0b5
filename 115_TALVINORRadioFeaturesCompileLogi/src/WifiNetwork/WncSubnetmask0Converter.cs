/*
 * Pack-only converter for the WNC_SUBNETMASK0 integer field, counterpart of the unpack-only
 * WncSubnetmaskConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK0",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK0",
        ProductFamily.VIRTUAL, "")]
    public class WncSubnetmask0Converter :
        ConcatwithPackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Passes the shared name WNC_SUBNETMASK, the '.' separator and index 0 to the base class.
        /// </summary>
        public WncSubnetmask0Converter()
            : base("WNC_SUBNETMASK", '.', 0)
        {
        }
    }
}
