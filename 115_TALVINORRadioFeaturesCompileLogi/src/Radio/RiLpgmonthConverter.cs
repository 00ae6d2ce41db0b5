/*
 * Packs RI_LPGMONTH from RI_LPGDATE split on '/'. Index 1 matches MONTH's zero-based place in the
 * list RiLpgdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RI_LPGMONTH,
        ProductFamily.XPR_D5100, "")]
    public class RiLpgmonthConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RiLpgmonthConverter()
            :base(DataLayer.FieldNames.RI_LPGDATE, '/', 1)
        {

        }
    }
}
