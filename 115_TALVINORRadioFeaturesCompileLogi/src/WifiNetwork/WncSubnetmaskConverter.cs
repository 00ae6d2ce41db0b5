/*
 * Unpack-only converter for WNC_SUBNETMASK, paired with the four pack-only part converters for
 * indexes 0 to 3.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK",
        ProductFamily.VIRTUAL, "")]
    public class WncSubnetmaskConverter :
        ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Gives the base class the '.' separator and the part fields WNC_SUBNETMASK0 to
        /// WNC_SUBNETMASK3, in index order.
        /// </summary>
        public WncSubnetmaskConverter()
            : base('.', new[] { "WNC_SUBNETMASK0", "WNC_SUBNETMASK1",
                "WNC_SUBNETMASK2", "WNC_SUBNETMASK3" })
        {
        }
    }
}
