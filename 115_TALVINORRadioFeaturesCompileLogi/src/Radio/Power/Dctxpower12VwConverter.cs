/*
 * Unpacks BR_DCTXPWER12V by copying the Value of its BR_DCTXPWER1 sibling.
 * Band1DctxpowerWBahama1Dot1Converter reads that copy back when packing for Andros models.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio.Power
{
    [BLValueConverter("GeneralSettings", FieldId.BR_DCTXPWER12V, (ProductFamily)32, "03.00.00")]
    public class Dctxpower12VwConverter : UnpackOnlyConverter
    {
        public Dctxpower12VwConverter()
        {
            // UnPack below never reads this field's own CPValue; it copies the sibling's Value.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var br_dctxpwer12v = dlField.Cast<IDecimalField>();
            var brDctxpwer1Field = dlField.GetSiblingNotNull<IDecimalField>(FieldId.BR_DCTXPWER1);
            // The copy holds the converted figure only if BR_DCTXPWER1 was unpacked before this
            // field.
            br_dctxpwer12v.Value = brDctxpwer1Field.Value;
        }
    }
}
