/*
 * Packs RS_ORGPROGYEAR as part 0 of RS_ORGPROGDATE split on '/'. Unlike RiLpgyearConverter it does
 * not shorten the packed year.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_ORGPROGYEAR,
        ProductFamily.VL2, "")]
    public class RsOrgprogyearConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsOrgprogyearConverter()
            :base(DataLayer.FieldNames.RS_ORGPROGDATE, '/', 0)
        {           
        }
    }
}
