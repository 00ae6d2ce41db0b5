/*
 * Packs RC_NGAFSHANGTIMETHRESHOLD from its sibling RC_NGAFSHANGTIMETHRESHOLDSTANDARD when that
 * sibling applies, and from its own value otherwise. Unpacking fills only this field's internal
 * value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_NGAFSHANGTIMETHRESHOLD", ProductFamily.MOTOTRBO_RADIO, "24.22.00")]
    public class HangtimeThresholdConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var standardField = dlField.GetSiblingNotNull<INumericField>("RC_NGAFSHANGTIMETHRESHOLDSTANDARD");
            // The standard field takes priority. This field's own GUI value is used only when the
            // standard field is not applicable.
            if (standardField.Applicable)
            {
                dlField.CPValue = standardField.GetFieldValue();
            }
            else
            {
                dlField.CPValue = dlField.Cast<INumericField>().GetFieldValue();
            }
        }

        public override void UnPack(IField dlField)
        {
            // Only this field receives the CP value on unpack. The standard sibling is not updated
            // from it.
            dlField.Cast<INumericField>().SetFieldInternalValue(dlField.CPValue);
        }
    }
}
