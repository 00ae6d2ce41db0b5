/*
 * Unpacks RS_MACADDR for XPR_MAC_SERIES by joining RS_MACADDR0 to RS_MACADDR5 with ':'. The order
 * of the constructor arguments must match the indexes 0 to 5 used by the six part converters, or
 * the parts would pack into the wrong fields.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_MACADDR,
        ProductFamily.XPR_MAC_SERIES, "")]
    public class RsMacaddrConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public RsMacaddrConverter()
            :base(
            ':', 
            DataLayer.FieldNames.RS_MACADDR0, 
            DataLayer.FieldNames.RS_MACADDR1, 
            DataLayer.FieldNames.RS_MACADDR2, 
            DataLayer.FieldNames.RS_MACADDR3, 
            DataLayer.FieldNames.RS_MACADDR4, 
            DataLayer.FieldNames.RS_MACADDR5)
        {

        }
    }
}
