/*
 * Unpacks CP_RXTPLCODE for ProductFamily.APX_4000Q and ION and has no packing of its own. The code
 * choice is found by looking up the packed integer of the sibling CP_RXTPLFREQ field in this list
 * field's own choice map.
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
    /// 2017878-30428569-CP_RXTPLCODE
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_RXTPLCODE.ElementName, ProductFamily.APX_4000Q | ProductFamily.ION)]
    public class CpRxtplcodeConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// UnPack
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            var rxTplFreq = dlField.GetSiblingNotNull<IDecimalField>(BlElementsConst.CP_RXTPLFREQ.ElementName);
            // The frequency's CPValue is the lookup key, so the code becomes whichever choice
            // shares that packed number. A CPValue that is not numeric makes Convert throw.
            var curStr = dlField.Cast<IListField>().ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(rxTplFreq.CPValue, NumberFormatInfo.InvariantInfo));
            if (BlElementsConst.ChoiceNotFound.Key == curStr)
            {
                // When the lookup yields ChoiceNotFound, the blank choice is stored instead.
                dlField.Cast<IListField>().Value = CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                dlField.Cast<IListField>().Value = curStr;
            }
        }
    }
}
