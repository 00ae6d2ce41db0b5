/*
 * Packs RS_PROCID02_01 for XPR_D5100 as position 5 of RS_PROCID. This is the sixth name in the
 * list RsProcidConverter combines.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_PROCID02_01,
        ProductFamily.XPR_D5100, "")]
    public class RsProcid0201Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        public RsProcid0201Converter()
            :base(DataLayer.FieldNames.RS_PROCID, 5)
        {

        }
    }
}
