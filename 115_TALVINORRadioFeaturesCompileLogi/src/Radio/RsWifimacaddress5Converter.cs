/*
 * Packs RS_WIFIMACADDRESS5 as part 5 of RS_WIFIMACADDRESS split on '-'. It is registered for
 * XPR_D4550 and, with a version argument, for XPR_D7100.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_WIFIMACADDRESS5,
        ProductFamily.XPR_D4550, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_WIFIMACADDRESS5,
        ProductFamily.XPR_D7100,
        "09.02.00")]
    public class RsWifimacaddress5Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsWifimacaddress5Converter()
            :base(DataLayer.FieldNames.RS_WIFIMACADDRESS, '-', 5)
        {
        }
    }
}
