/*
 * Converts CP_SQUELCHPLUS for EMERALD_DEVICES in the unpack direction only. Its choice is restored
 * from the packed CP_REPEATERSQUELCHSETTING sibling that CpSqchsetConverter fills, and packing
 * does nothing.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using System;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// CP_SQUELCHPLUS converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SQUELCHPLUS.ElementName, ProductFamily.EMERALD_DEVICES)]
    public class CpSquelchplusRepConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// CpSquelchplusRepConverter
        /// </summary>
        public CpSquelchplusRepConverter()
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
            // The packed form of this setting is written by CpSqchsetConverter on
            // CP_REPEATERSQUELCHSETTING.
            return;
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            int cpvalue = Convert.ToInt32(dlField.GetSiblingNotNull<IIntegerField>(BlElementsConst.CP_REPEATERSQUELCHSETTING.ElementName).CPValue, NumberFormatInfo.InvariantInfo);

            var to = dlField.Cast<IListField>();
            // The sibling's packed integer selects the choice through this field's own choice map.
            to.Value = to.ValueChoiceMap.FindStringValueByCPValue(cpvalue);
        }
    }
}
