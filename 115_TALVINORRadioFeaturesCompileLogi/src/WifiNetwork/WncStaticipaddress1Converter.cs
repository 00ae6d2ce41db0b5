/*
 * Pack-only converter for the WNC_STATICIPADDRESS1 integer field, counterpart of the unpack-only
 * WncStaticipaddressConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS1",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS1",
        ProductFamily.VIRTUAL, "")]
    public class WncStaticipaddress1Converter :
        ConcatwithPackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Passes the shared name WNC_STATICIPADDRESS, the '.' separator and index 1 to the base
        /// class.
        /// </summary>
        public WncStaticipaddress1Converter()
            : base("WNC_STATICIPADDRESS", '.', 1)
        {
        }
    }
}
