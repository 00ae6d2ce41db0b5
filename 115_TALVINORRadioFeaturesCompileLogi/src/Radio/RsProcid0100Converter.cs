/*
 * Packs RS_PROCID01_00 for XPR_D5100 as position 0 of RS_PROCID. This is the first of the eight
 * names RsProcidConverter combines.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_PROCID01_00,
        ProductFamily.XPR_D5100, "")]
    public class RsProcid0100Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        public RsProcid0100Converter()
            :base(DataLayer.FieldNames.RS_PROCID, 0)
        {

        }
    }
}
