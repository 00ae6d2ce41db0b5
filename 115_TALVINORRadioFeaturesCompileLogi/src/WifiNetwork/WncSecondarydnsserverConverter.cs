/*
 * Unpack-only converter for WNC_SECONDARYDNSSERVER, paired with the four pack-only part converters
 * for indexes 0 to 3.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER",
        ProductFamily.VIRTUAL, "")]
    public class WncSecondarydnsserverConverter :
        ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Gives the base class the '.' separator and the part fields WNC_SECONDARYDNSSERVER0 to
        /// WNC_SECONDARYDNSSERVER3, in index order.
        /// </summary>
        public WncSecondarydnsserverConverter()
            : base('.', new[] { "WNC_SECONDARYDNSSERVER0", "WNC_SECONDARYDNSSERVER1",
                "WNC_SECONDARYDNSSERVER2", "WNC_SECONDARYDNSSERVER3" })
        {
        }
    }
}
