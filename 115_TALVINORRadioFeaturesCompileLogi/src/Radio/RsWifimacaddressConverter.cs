/*
 * Unpacks RS_WIFIMACADDRESS by joining RS_WIFIMACADDRESS0 to RS_WIFIMACADDRESS5 with '-'. It
 * carries the same two registrations as the six part converters, XPR_D4550 and XPR_D7100 with a
 * version argument. Keeping those registrations and the argument order in step with the parts'
 * indexes is what lets the joined value split back correctly.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_WIFIMACADDRESS,
        ProductFamily.XPR_D4550, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_WIFIMACADDRESS,
        ProductFamily.XPR_D7100,
        "09.02.00")]
    public class RsWifimacaddressConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public RsWifimacaddressConverter()
            :base(
            '-', 
            DataLayer.FieldNames.RS_WIFIMACADDRESS0, 
            DataLayer.FieldNames.RS_WIFIMACADDRESS1, 
            DataLayer.FieldNames.RS_WIFIMACADDRESS2, 
            DataLayer.FieldNames.RS_WIFIMACADDRESS3, 
            DataLayer.FieldNames.RS_WIFIMACADDRESS4, 
            DataLayer.FieldNames.RS_WIFIMACADDRESS5)
        {
        }
    }
}
