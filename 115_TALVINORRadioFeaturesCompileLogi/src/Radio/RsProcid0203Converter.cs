/*
 * Packs RS_PROCID02_03 for XPR_D5100 as position 7 of RS_PROCID. This is the last of the eight
 * names RsProcidConverter combines.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_PROCID02_03,
        ProductFamily.XPR_D5100, "")]
    public class RsProcid0203Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        public RsProcid0203Converter()
            :base(DataLayer.FieldNames.RS_PROCID, 7)
        {

        }
    }
}
