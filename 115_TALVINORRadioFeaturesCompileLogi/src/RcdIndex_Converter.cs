/*
 * Packs the JobTicketsListItems field JTSO_ACTSTSNUM, write-only, from the owning record's RecNum
 * rather than from the entered value. No unpack logic is defined here.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("JobTicketsListItems", "JTSO_ACTSTSNUM", ProductFamily.Tahiti)]
    public class RcdIndex_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // RCD record id converter, record id starts from 1 and is nonzero number
            var integerField = ConvertTo<IIntegerField>(dlField);
            integerField.CPValue = (integerField.Parent as IRecord).RecNum + 1;
        }
    }
}
