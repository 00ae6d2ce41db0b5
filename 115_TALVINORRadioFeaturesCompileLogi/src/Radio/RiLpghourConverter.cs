/*
 * Packs RI_LPGHOUR from RI_LPGDATE split on '/'. Index 3 matches HOUR's zero-based place in the
 * list RiLpgdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RI_LPGHOUR,
        ProductFamily.XPR_D5100, "")]
    public class RiLpghourConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RiLpghourConverter()
            :base(DataLayer.FieldNames.RI_LPGDATE, '/', 3)
        {

        }
    }
}
