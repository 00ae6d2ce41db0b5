/*
 * Packs a site identifier from the record selected by the sibling CP_DMR3Sites reference, not from
 * the system reference used by the other DMR3 converters. Without a selection, the field's own
 * string is used.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDSITEIDENTIFICATION", ProductFamily.Commander3500I, "")] 
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDSITEIDENTIFICATION", ProductFamily.Commander3500E, "")]
    public class ERS_EMERALDSITEIDENTIFICATION_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField cP_DMR3Sites = (((INode)dlField).Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord selRecord = cP_DMR3Sites.SelRecord;
            if (cP_DMR3Sites.SelRecord != null)
            {

                IIntegerField dmr3siteId = selRecord.GetField("SLIST_SITEID") as IIntegerField;
                // The SLIST_SITEID value of the selected site is copied unscaled.
                dlField.CPValue = dmr3siteId.Value;
            }
            else
            {
                // With no site selected, the CP value becomes the culture-insensitive string of
                // this field.
                dlField.CPValue = dlField.StrValueCultureInsensitive;
            }
        }
    }
}
