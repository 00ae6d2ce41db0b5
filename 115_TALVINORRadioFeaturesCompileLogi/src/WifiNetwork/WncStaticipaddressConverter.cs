/*
 * Unpack-only converter for WNC_STATICIPADDRESS, paired with the four pack-only part converters
 * for indexes 0 to 3.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS",
        ProductFamily.ASTROCONS802_11, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS",
        ProductFamily.VIRTUAL, "")]
    public class WncStaticipaddressConverter :
        ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Gives the base class the '.' separator and the part fields WNC_STATICIPADDRESS0 to
        /// WNC_STATICIPADDRESS3, in index order.
        /// </summary>
        public WncStaticipaddressConverter()
            : base('.', new[] { "WNC_STATICIPADDRESS0", "WNC_STATICIPADDRESS1",
                "WNC_STATICIPADDRESS2", "WNC_STATICIPADDRESS3" })
        {
        }
    }
}
