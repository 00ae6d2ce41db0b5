/*
 * Packs RS_ORGPROGDAY from RS_ORGPROGDATE split on '/'. Index 2 matches DAY's place in the list
 * RsOrgprogdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_ORGPROGDAY,
        ProductFamily.VL2, "")]
    public class RsOrgprogdayConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsOrgprogdayConverter()
            :base(DataLayer.FieldNames.RS_ORGPROGDATE, '/', 2)
        {

        }
    }
}
