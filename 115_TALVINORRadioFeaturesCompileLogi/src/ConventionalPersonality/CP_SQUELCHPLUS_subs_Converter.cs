/*
 * Restores the subscriber list CP_SQUELCHPLUS from the raw codeplug value of sibling CP_SQCHSET,
 * which the CP_SQCHSET converter packs from this list's choice. Pack is empty, so the list holds
 * no codeplug value of its own, and the own-value check is turned off for unpacking.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using System.Globalization;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Convert CP_SQUELCHPLUS for subscriber group
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_SQUELCHPLUS", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Subscriber)]
    public class CP_SQUELCHPLUS_subs_Converter : AbstractBLValueConverter
    {
        public CP_SQUELCHPLUS_subs_Converter()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField) { }

        public override void UnPack(IField dlField)
        {
            // Only checks the field type. The result is discarded, and the field is converted
            // again once the sibling value is known.
            this.ConvertTo<IListField>(dlField);

            IIntegerField squelchSetting = dlField.GetSibling("CP_SQCHSET") as IIntegerField;
            int cpvalue = Convert.ToInt32(squelchSetting.CPValue, NumberFormatInfo.InvariantInfo);

            IListField squelchPlusField = this.ConvertTo<IListField>(dlField);//we need to convert again since value may have changed.
            squelchPlusField.Value = squelchPlusField.ValueChoiceMap.FindStringValueByCPValue(cpvalue);
        }
    }
}
