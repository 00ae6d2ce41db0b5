/*
 * Packs RS_ORGPROGHOUR from RS_ORGPROGDATE split on '/'. Index 3 matches HOUR's place in the list
 * RsOrgprogdateConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_ORGPROGHOUR,
        ProductFamily.VL2, "")]
    public class RsOrgproghourConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsOrgproghourConverter()
            :base(DataLayer.FieldNames.RS_ORGPROGDATE, '/', 3)
        {

        }
    }
}
