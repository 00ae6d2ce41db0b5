/*
 * Packs CP_SQCHSET and CP_REPEATERSQUELCHSETTING from the sibling list CP_SQUELCHPLUS. The
 * codeplug value is whatever that list's choice map gives for its current choice. UnPack is empty
 * because the squelch-plus converters read these values back into their list.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SQCHSET", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Subscriber | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    [BLValueConverter("ConventionalPersonality", "CP_REPEATERSQUELCHSETTING", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class CP_SQCHSET_Converter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IListField squelchPlusField = dlField.GetSibling("CP_SQUELCHPLUS") as IListField;
            dlField.CPValue = squelchPlusField.ValueChoiceMap.FindCPValueByStringValue(squelchPlusField.Value);
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
