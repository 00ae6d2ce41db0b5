/*
 * Unpacks the TETRA CP_MYCALLADCRTR list field and substitutes a default when the raw CP value is
 * 0: POLITE for a DMR3 trunking personality, ALWAYS for any other. Nonzero values go through the
 * ordinary list unpack, and packing is left to the base list converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_MYCALLADCRTR", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    public class CP_MYCALLADCRTR_Converter : CPListConverter
    {
        public override void UnPack(IField dlField)
        {
            IListField newValField = base.ConvertTo<IListField>(dlField);
            IListField perTypeField = dlField.GetSibling("CP_PERSTYPE") as IListField;
            if (Convert.ToInt32(newValField.CPValue, NumberFormatInfo.InvariantInfo) == 0)
            {
                Int32 profileType = Convert.ToInt32(perTypeField.CPValue, NumberFormatInfo.InvariantInfo);
                // The comparison uses the list entry's Value, not its Key, because the personality
                // type here is read from the sibling's raw CPValue.
                if (profileType == CP_PERSTYPE_Lov.DMR3TRUNKING.Value)
                {
                    newValField.Value = CP_MYCALLADCRTR_Lov.POLITE.Key;
                }
                else
                {
                    newValField.Value = CP_MYCALLADCRTR_Lov.ALWAYS.Key;
                }
            }
            else
            {
                base.UnPack(dlField);
            }
        }
    }
}
