/*
 * Packs RS_PROCID02_02 for XPR_D5100 as position 6 of RS_PROCID. This is the seventh name in the
 * list RsProcidConverter combines.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_PROCID02_02,
        ProductFamily.XPR_D5100, "")]
    public class RsProcid0202Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        public RsProcid0202Converter()
            :base(DataLayer.FieldNames.RS_PROCID, 6)
        {

        }
    }
}
