/*
 * Packs the ActionListItems field ALSF_INDX, write-only, by storing the owning record's RecNum as
 * the radio value instead of anything the user entered.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("ActionListItems", "ALSF_INDX", ProductFamily.Tahiti)]
    public class ALSF_INDX_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var integerField = ConvertTo<IIntegerField>(dlField);
            integerField.CPValue = (integerField.Parent as IRecord).RecNum;
        }
    }
}
