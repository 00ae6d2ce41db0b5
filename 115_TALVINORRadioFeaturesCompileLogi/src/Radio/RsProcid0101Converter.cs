/*
 * Packs RS_PROCID01_01 for XPR_D5100 as position 1 of RS_PROCID. This matches its order in the
 * list RsProcidConverter combines.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_PROCID01_01,
        ProductFamily.XPR_D5100, "")]
    public class RsProcid0101Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        public RsProcid0101Converter()
            :base(DataLayer.FieldNames.RS_PROCID, 1)
        {

        }
    }
}
