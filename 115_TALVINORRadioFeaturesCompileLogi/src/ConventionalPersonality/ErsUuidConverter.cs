/*
 * Packs the UUID string for IRIDIUM and GOLD from the selected DMR3 system record, or else through
 * the inherited string packing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_UUID", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "")]
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_UUID", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "")]
    public class ErsUuidConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                // Hyphens are stripped, so "ab-cd-ef" packs as "abcdef"; only the separators
                // change and letter case is kept.
                dlField.CPValue = sysConRecord.UUID.Replace("-", "");
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
