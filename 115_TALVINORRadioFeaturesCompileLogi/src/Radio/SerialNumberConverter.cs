/*
 * A pack-only converter registered twice: for RS_SERIALNUM on XPR_D7100SE_Radio and for
 * RS_CYPHERSERIALNUM on XPR_E3_SERIES. Both copy the sibling RS_DEVICESERIALNUM value unchanged
 * into CPValue.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_SERIALNUM,
        ProductFamily.XPR_D7100SE_Radio, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_CYPHERSERIALNUM,
        ProductFamily.XPR_E3_SERIES, "")]
    public class SerialNumberConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var dlValue = dlField.Cast<IStrField>();
            // The source is a sibling of whichever field is being packed, so both registered nodes
            // need an RS_DEVICESERIALNUM field beside them.
            var dlDevSerial = dlField.GetSiblingNotNull<IStrField>(DataLayer.FieldNames.RS_DEVICESERIALNUM);
            dlValue.CPValue = dlDevSerial.Value;
        }
    }
}
