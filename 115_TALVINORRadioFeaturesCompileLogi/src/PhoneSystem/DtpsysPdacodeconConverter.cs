/*
 * Sets the DTPSYS_PDACODECON bool field on pack from whether its sibling DTMFCLELL_DEACCCODE
 * string is filled in, through the shared ConSetter, and on unpack copies the CP value straight
 * into the GUI value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystems", "DTPSYS_PDACODECON", (ProductFamily)8374, "")]
    public class DtpsysPdacodeconConverter : PhoneSystemsConverterBase
    {
        public override void Pack(IField dlField)
        {
            var dtmfclellDcodeacc = dlField.GetSiblingNotNull<IStrField>(FieldId.DTMFCLELL_DEACCCODE);
            ConSetter(dlField, dtmfclellDcodeacc);
        }

        public override void UnPack(IField dlField)
        {
            var boolField = dlField.Cast<IBoolField>();
            // Unboxing needs CPValue to hold a bool; a null or another type throws here.
            boolField.Value = (bool)boolField.CPValue;
        }
    }
}
