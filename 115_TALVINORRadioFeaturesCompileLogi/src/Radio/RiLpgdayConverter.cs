/*
 * Packs RI_LPGDAY from RI_LPGDATE split on '/'. Index 2 matches DAY's zero-based place in the list
 * RiLpgdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RI_LPGDAY,
        ProductFamily.XPR_D5100, "")]
    public class RiLpgdayConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RiLpgdayConverter()
            :base(DataLayer.FieldNames.RI_LPGDATE, '/', 2)
        {

        }
    }
}
