/*
 * Packs RS_WIFIMACADDRESS4 as part 4 of RS_WIFIMACADDRESS split on '-'. It is registered for
 * XPR_D4550 and, with a version argument, for XPR_D7100.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_WIFIMACADDRESS4,
        ProductFamily.XPR_D4550, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_WIFIMACADDRESS4,
        ProductFamily.XPR_D7100,
        "09.02.00")]
    public class RsWifimacaddress4Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsWifimacaddress4Converter()
            :base(DataLayer.FieldNames.RS_WIFIMACADDRESS, '-', 4)
        {
        }
    }
}
