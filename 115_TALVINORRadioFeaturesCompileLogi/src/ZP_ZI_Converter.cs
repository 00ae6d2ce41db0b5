/*
 * Packs the Bahamas zone index ZP_ZI as the owning record's RecNum plus one, so RecNum 0 becomes
 * 1. It has none of the CB-zone reordering done by ZP_ZI_0707Converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Zone", "ZP_ZI", ProductFamily.Bahamas)]
    public class ZP_ZI_Converter : CPNumericStepConverter
    {
        public override void Pack(IField dlField)
        {
            var integerField = ConvertTo<IIntegerField>(dlField);
            integerField.CPValue = (integerField.Parent as IRecord).RecNum + 1;
        }
    }
}
