/*
 * Unpacks RS_PROCID for XPR_D5100 from eight fields, RS_PROCID01_00 to RS_PROCID02_03. Their
 * argument order defines positions 0 to 7, which the eight RsProcid part converters must use, so
 * reordering them here breaks the round trip.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_PROCID,
        ProductFamily.XPR_D5100, "")]
    public class RsProcidConverter : ConcatedBytesString2IntegerUnpackOnlyConverter
    {
        public RsProcidConverter()
            :base(
            DataLayer.FieldNames.RS_PROCID01_00, 
            DataLayer.FieldNames.RS_PROCID01_01, 
            DataLayer.FieldNames.RS_PROCID01_02, 
            DataLayer.FieldNames.RS_PROCID01_03, 
            DataLayer.FieldNames.RS_PROCID02_00, 
            DataLayer.FieldNames.RS_PROCID02_01, 
            DataLayer.FieldNames.RS_PROCID02_02, 
            DataLayer.FieldNames.RS_PROCID02_03)
        {

        }
    }
}
