/*
 * Packs CP_SQCHSET (ProductFamily.APX_4000Q, ION, APX_6500) and CP_REPEATERSQUELCHSETTING
 * (EMERALD_DEVICES) from the choice of the sibling CP_SQUELCHPLUS list field, and unpacking does
 * nothing. CpSquelchplusSubsConverter and CpSquelchplusRepConverter read these packed values back
 * into CP_SQUELCHPLUS.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// CP_SQCHSET converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SQCHSET.ElementName, ProductFamily.APX_4000Q | ProductFamily.ION | ProductFamily.APX_6500)]
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_REPEATERSQUELCHSETTING.ElementName, ProductFamily.EMERALD_DEVICES)]
    public class CpSqchsetConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack CP_SQSET.
        /// </summary>
        /// <param name="dlField">The field instance.</param>
        public override void Pack(IField dlField)
        {
            var blRef = dlField.GetSiblingNotNull<IListField>(BlElementsConst.CP_SQUELCHPLUS.ElementName);
            // The sibling's current string is mapped to its packed number through the sibling's
            // own choice map.
            dlField.CPValue = blRef.ValueChoiceMap.FindCPValueByStringValue(blRef.Value);
        }

        /// <summary>
        /// UnPack CP_SQSET.
        /// </summary>
        /// <param name="dlField">The field instance.</param>
        public override void UnPack(IField dlField)
        {
            // The reverse direction is handled by the CP_SQUELCHPLUS converters, so this method
            // has nothing to restore.
            return;
        }
    }
}
