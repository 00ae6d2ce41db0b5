/*
 * Packs RS_ORGPROGMINUTES from RS_ORGPROGDATE split on '/'. Index 4 matches MINUTES' place in the
 * list RsOrgprogdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_ORGPROGMINUTES,
        ProductFamily.VL2, "")]
    public class RsOrgprogminutesConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsOrgprogminutesConverter()
            :base(DataLayer.FieldNames.RS_ORGPROGDATE, '/', 4)
        {

        }
    }
}
