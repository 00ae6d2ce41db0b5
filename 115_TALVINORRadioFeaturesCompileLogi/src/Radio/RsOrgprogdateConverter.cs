/*
 * Unpacks RS_ORGPROGDATE for VL2 by joining the year, month, day, hour and minutes fields with
 * '/'. Unlike RiLpgdateConverter it adds no century prefix. The five RsOrgprog part converters
 * pack by matching index.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_ORGPROGDATE,
        ProductFamily.VL2, "")]
    public class RsOrgprogdateConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public RsOrgprogdateConverter()
            :base('/',
            DataLayer.FieldNames.RS_ORGPROGYEAR,
            DataLayer.FieldNames.RS_ORGPROGMONTH,
            DataLayer.FieldNames.RS_ORGPROGDAY,
            DataLayer.FieldNames.RS_ORGPROGHOUR,
            DataLayer.FieldNames.RS_ORGPROGMINUTES)
        {

        }
    }
}
