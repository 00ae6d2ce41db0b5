/*
 * Packs RS_ORGPROGMONTH from RS_ORGPROGDATE split on '/'. Index 1 matches MONTH's place in the
 * list RsOrgprogdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_ORGPROGMONTH,
        ProductFamily.VL2, "")]
    public class RsOrgprogmonthConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsOrgprogmonthConverter()
            :base(DataLayer.FieldNames.RS_ORGPROGDATE, '/', 1)
        {

        }
    }
}
