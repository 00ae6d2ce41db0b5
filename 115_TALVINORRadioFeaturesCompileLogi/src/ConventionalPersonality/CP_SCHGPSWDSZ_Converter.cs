/*
 * Packs CP_SCHGPSWDSZ from another list's choice rather than from itself, with unpacking left to
 * the base list converter.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SCHGPSWDSZ", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class CP_SCHGPSWDSZ_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord parentRec = dlField.Parent as IRecord;
            IListField perTypeField = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord refedper = null;
            // Only for DMR 3 trunking is the width taken from the S1SCHGPSWDSZ list of the record
            // selected in CP_DMR3Channels, which is looked up on the parent record.
            if (perTypeField.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                refedper = (parentRec.GetField("CP_DMR3Channels") as IRefField).SelRecord;
            }

            if (refedper != null)
            {
                IListField s1SchGpsWdSzField = refedper.GetField("S1SCHGPSWDSZ") as IListField;
                dlField.CPValue = GetCPValueFromChoiceMap(s1SchGpsWdSzField, s1SchGpsWdSzField.Value);
            }
            else
            {
                IListField s1SchGpsWdSzField = this.ConvertTo<IListField>(dlField).GetSibling("CP_S1SCHGPSWDSZ") as IListField;
                dlField.CPValue = GetCPValueFromChoiceMap(s1SchGpsWdSzField, s1SchGpsWdSzField.Value);
            }
        }
    }
}
