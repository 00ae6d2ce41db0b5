/*
 * Packs the SitesListItems field LRNS_LCPRPTRSTID, write-only, from the owning record's position
 * rather than from the field's value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("SitesListItems", "LRNS_LCPRPTRSTID", ProductFamily.Scandium)]
    public class LRNS_LCPRPTRSTID_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var integerField = ConvertTo<IIntegerField>(dlField);
            // A record with RecNum 0 packs as 1, and RecNum 4 packs as 5.
            integerField.CPValue = (integerField.Parent as IRecord).RecNum + 1;
        }
    }
}
