/*
 * Packs the additional scrambling codes from the sibling SURC_ANALOGVOICESCRAMBLINGCODE choice,
 * taking the choice's mapped CP value shifted right by one bit. The low bit is left to
 * ScramblingFrequencyConverter. Unpack does nothing, since that converter joins both parts.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Converter for SURC_ANALOGVOICESCRAMBLINGADDITIONALCODES
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.SURC_ANALOGVOICESCRAMBLINGADDITIONALCODES, ProductFamily.CPS, "20.20.00")]

    internal class ScramblingFrequencyAdditionalConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();
            var listField = dlField.GetSiblingNotNull<IListField>(EntityFields.SURC_ANALOGVOICESCRAMBLINGCODE);
            var guiValue = listField.Value;
            var cpValue = GetCPValueFromChoiceMap(listField, guiValue);

            // For example, a mapped value of 5, binary 101, packs here as 2.
            field.CPValue = cpValue >> 1;
        }

        public override void UnPack(IField dlField)
        {

        }
    }
}
