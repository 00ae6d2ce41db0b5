/*
 * Restores the CM140 list CP_SQUELCHPLUS from the raw codeplug value of sibling
 * CP_REPEATERSQUELCHSETTING, which the CP_SQCHSET converter packs from this list. Pack is empty,
 * so this list has no codeplug value of its own, and the own-value check is turned off for
 * unpacking.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using System.Globalization;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SQUELCHPLUS", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class CP_SQUELCHPLUS_Rep_Converter : AbstractBLValueConverter
    {
        public CP_SQUELCHPLUS_Rep_Converter()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField) { }

        public override void UnPack(IField dlField)
        {
            // The converted result is discarded; the call checks the field type before the sibling
            // is read.
            this.ConvertTo<IListField>(dlField);

            IIntegerField repSquelchSetting = dlField.GetSibling("CP_REPEATERSQUELCHSETTING") as IIntegerField;
            int cpvalue = Convert.ToInt32(repSquelchSetting.CPValue, NumberFormatInfo.InvariantInfo);

            IListField squelchPlusField = this.ConvertTo<IListField>(dlField);//we need to convert again since value may have changed.
            squelchPlusField.Value = squelchPlusField.ValueChoiceMap.FindStringValueByCPValue(cpvalue);
        }
    }
}
