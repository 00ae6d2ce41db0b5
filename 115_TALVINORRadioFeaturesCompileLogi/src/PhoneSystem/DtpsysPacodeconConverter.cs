/*
 * Sets the DTPSYS_PACODECON bool field on pack from whether its sibling DTMFCLELL_ACCCODE string
 * is filled in, through the shared ConSetter, and on unpack copies the CP value straight into the
 * GUI value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystems", "DTPSYS_PACODECON", (ProductFamily)8374, "")]
    public class DtpsysPacodeconConverter : PhoneSystemsConverterBase
    {
        public override void Pack(IField dlField)
        {
            var dtmfclellAcccode = dlField.GetSiblingNotNull<IStrField>(FieldId.DTMFCLELL_ACCCODE);
            ConSetter(dlField, dtmfclellAcccode);
        }

        public override void UnPack(IField dlField)
        {
            var boolField = dlField.Cast<IBoolField>();
            // Unboxing needs CPValue to hold a bool; a null or another type throws here.
            boolField.Value = (bool)boolField.CPValue;
        }
    }
}
