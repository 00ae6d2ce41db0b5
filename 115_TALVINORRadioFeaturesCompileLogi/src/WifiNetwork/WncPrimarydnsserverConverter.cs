/*
 * Unpack-only converter for WNC_PRIMARYDNSSERVER, registered for two product families with the
 * same setup.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER",
        ProductFamily.VIRTUAL, "")]
    public class WncPrimarydnsserverConverter :
        ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Hands the base class the '.' separator and the four integer fields WNC_PRIMARYDNSSERVER0
        /// to WNC_PRIMARYDNSSERVER3, listed from part 0 to part 3.
        /// </summary>
        public WncPrimarydnsserverConverter()
            : base('.', new[] { "WNC_PRIMARYDNSSERVER0", "WNC_PRIMARYDNSSERVER1",
                "WNC_PRIMARYDNSSERVER2", "WNC_PRIMARYDNSSERVER3" })
        {
        }
    }
}
