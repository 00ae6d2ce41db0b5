/*
 * Packs the Select 5 decoder enable field as a bit mask of the decoder definitions picked in the
 * sibling record set DecoderDefinitionSelections. Any other personality type packs 0.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SEL5DECODEREN", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Site_DMR2Trunking)]
    public class CP_SEL5DECODEREN_Converter : CPIntegerConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            this.ConvertTo<BL.Core.Interface.IIntegerField>(dlField);
            int cpValue = 0;
            IListField perTypeField = dlField.GetSibling("CP_PERSTYPE") as IListField;
            if (perTypeField.Value == CP_PERSTYPE_Lov.SELECT5.Key)
            {
                foreach (BL.Core.Interface.IRecord decoderne in dlField.GetSibling("DecoderDefinitionSelections") as BL.Core.Interface.IRecSet)
                {
                    IRefField decoderDefRef = (decoderne.GetField("DecoderDefinitionReference") as IRefField);
                    // Rows without a selected definition add no bit.
                    if (decoderDefRef.SelRecord != null)
                    {
                        int refRecNum = decoderDefRef.SelRecord.RecNum;
                        // Bit RecNum is set, so picks of records 0 and 3 give 1 | 8 = 9. Picking
                        // one record twice sets its bit once, and for an int shift the count is
                        // taken modulo 32.
                        cpValue |= 1 << refRecNum;
                    }
                }
            }
            dlField.CPValue = cpValue;
        }
    }
}
