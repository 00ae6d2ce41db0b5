/*
 * Splits the mapped CP value of the scrambling code choice. This list field packs only bit 0, and
 * ScramblingFrequencyAdditionalConverter packs the rest into its sibling. UnPack joins the two
 * parts again before mapping back to a choice.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Converter for SURC_ANALOGVOICESCRAMBLINGCODE
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.SURC_ANALOGVOICESCRAMBLINGCODE, ProductFamily.CPS, "20.20.00")]

    internal class ScramblingFrequencyConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            var listField = dlField.Cast<IListField>();
            var guiValue = listField.Value;
            var cpValue = GetCPValueFromChoiceMap(listField, guiValue);

            listField.CPValue = cpValue & 1;
        }

        public override void UnPack(IField dlField)
        {
            var listField = dlField.Cast<IListField>();
            var intField = dlField.GetSibling<IIntegerField>(EntityFields.SURC_ANALOGVOICESCRAMBLINGADDITIONALCODES);
            var cpValue = Convert.ToInt32(listField.CPValue, CultureInfo.InvariantCulture);

            // Without the sibling field, only this field's own CP value selects the choice.
            if (intField != null)
            {
                // Restores the upper bits: for example, own CP 1 and sibling CP 2 give 1 | (2 <<
                // 1) = 5, the value packed earlier.
                cpValue |= Convert.ToInt32(intField.CPValue, CultureInfo.InvariantCulture) << 1;
            }
            listField.Value = GetGUIValueFromChoiceMap(listField, cpValue);
        }
    }
}
