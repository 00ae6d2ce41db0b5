/*
 * Converts CP_SQUELCHPLUS for ProductFamily.APX_6500 in the unpack direction only. Its choice is
 * restored from the packed CP_SQCHSET sibling that CpSqchsetConverter fills, and packing does
 * nothing.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// CP_SQUELCHPLUS converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SQUELCHPLUS.ElementName, ProductFamily.APX_6500)]
    public class CpSquelchplusSubsConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// CpSquelchplusSubsConverter
        /// </summary>
        public CpSquelchplusSubsConverter()
        {
            // UnPack reads the sibling's CPValue rather than this field's own, and this inherited
            // flag is cleared in the constructor, before any call.
            this.checkCPValueForUnpack = false;
        }

        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // The packed form of this setting is written by CpSqchsetConverter on CP_SQCHSET.
            return;
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            var cpvalue = Convert.ToInt32(dlField.GetSiblingNotNull<IIntegerField>(BlElementsConst.CP_SQCHSET.ElementName).CPValue, NumberFormatInfo.InvariantInfo);

            var to = dlField.Cast<IListField>();
            // The sibling's packed integer selects the choice through this field's own choice map.
            to.Value = to.ValueChoiceMap.FindStringValueByCPValue(cpvalue);
        }
    }
}
