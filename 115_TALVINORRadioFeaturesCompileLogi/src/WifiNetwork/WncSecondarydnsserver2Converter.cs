/*
 * Pack-only converter for the WNC_SECONDARYDNSSERVER2 integer field, counterpart of the
 * unpack-only WncSecondarydnsserverConverter that lists parts 0 to 3.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER2",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER2",
        ProductFamily.VIRTUAL, "")]
    public class WncSecondarydnsserver2Converter :
        ConcatwithPackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Passes the shared name WNC_SECONDARYDNSSERVER, the '.' separator and index 2 to the base
        /// class.
        /// </summary>
        public WncSecondarydnsserver2Converter()
            : base("WNC_SECONDARYDNSSERVER", '.', 2)
        {
        }
    }
}
