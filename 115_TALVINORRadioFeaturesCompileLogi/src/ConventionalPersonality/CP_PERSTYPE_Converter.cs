/*
 * Restores the personality type list on DMR 2 trunking sites, with packing left to the base list
 * converter. A true raw value in sibling CP_SELECT5CHAN forces the Select 5 entry, whatever this
 * field holds. Otherwise the analog conventional code is matched directly against its constant,
 * and any other raw value goes through the choice map.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_PERSTYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Site_DMR2Trunking)]
    public class CP_PERSTYPE_Converter : CPListConverter
    {
        public CP_PERSTYPE_Converter()
        {
        }

        public override void UnPack(IField dlField)
        {
            IListField listField = this.ConvertTo<IListField>(dlField);
            IBoolField select5ChanField = dlField.GetSibling("CP_SELECT5CHAN") as IBoolField;

            if (Convert.ToBoolean(select5ChanField.CPValue, NumberFormatInfo.InvariantInfo))
            {
                listField.Value = CP_PERSTYPE_Lov.SELECT5.Key;
            }
            else if (Convert.ToInt32(listField.CPValue, NumberFormatInfo.InvariantInfo) == CP_PERSTYPE_Lov.ANLGCONV.Value)
            {
                listField.Value = CP_PERSTYPE_Lov.ANLGCONV.Key;
            }
            else
            {
                listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(listField.CPValue, NumberFormatInfo.InvariantInfo));
            }
        }
    }
}
