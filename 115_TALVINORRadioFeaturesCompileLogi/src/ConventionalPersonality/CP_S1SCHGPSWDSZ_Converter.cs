/*
 * Sets CP_S1SCHGPSWDSZ during unpacking only, from the raw codeplug value of its sibling
 * CP_SCHGPSWDSZ, resolved through this field's own choice map. It is the reverse of CP_SCHGPSWDSZ
 * packing, which reads this field's value.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using System.Globalization;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_S1SCHGPSWDSZ", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class CP_S1SCHGPSWDSZ_Converter : UnpackOnlyConverter
    {
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            IListField listField = this.ConvertTo<IListField>(dlField);
            IListField CP_SCHGPSWDSZ_Field = dlField.GetSibling("CP_SCHGPSWDSZ") as IListField;
            listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(CP_SCHGPSWDSZ_Field.CPValue, NumberFormatInfo.InvariantInfo));
        }
    }
}
