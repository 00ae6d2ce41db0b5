/*
 * Unpacks CP_S1SCHGPSWDSZ for EMERALD_DEVICES from the packed CP_SCHGPSWDSZ sibling. That sibling
 * is the field CpSchgpswdszConverter packs from this one.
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
    /// S1SCHGPSWDSZ converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_S1SCHGPSWDSZ.ElementName, ProductFamily.EMERALD_DEVICES)]
    public class CpS1Schgpswdszconverter : UnpackOnlyConverter
    {
        /// <summary>
        /// UnPack
        /// </summary>
        /// <param name="dlField">The list field</param>
        public override void UnPack(IField dlField)
        {
            var to = dlField.Cast<IListField>();
            var sFmRef = dlField.GetSiblingNotNull<IListField>(BlElementsConst.CP_SCHGPSWDSZ.ElementName);
            // The sibling's packed integer is turned into a choice of this field through this
            // field's own choice map. A non-numeric CPValue makes Convert throw.
            to.Value = to.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(sFmRef.CPValue, NumberFormatInfo.InvariantInfo));
        }
    }
}
