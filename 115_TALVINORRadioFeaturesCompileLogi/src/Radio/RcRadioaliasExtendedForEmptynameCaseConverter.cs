/*
 * Handles RC_RADIOALIAS for the XPR_D7100_SERIES family. It reuses the CPS-aware Pack of
 * RcRadioaliasConverter and replaces unpacking so that an empty stored alias shows the field's
 * default.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_RADIOALIAS,
        ProductFamily.XPR_D7100_SERIES, "")]
    public class RcRadioaliasExtendedForEmptynameCaseConverter : RcRadioaliasConverter
    {
        public override void UnPack(IField dlField)
        {
            dlField.Cast<IStrField>().Value = UnpackField(dlField);
        }

        public string UnpackField(IField dlField)
        {
            var alias = dlField.Cast<IStrField>();
            var valString = default(string);

            // Both null and "" in CPValue fall back to alias.Default, and any other string is
            // copied through unchanged, so a radio with a blank alias shows the default name
            // instead of an empty box.
            if (string.IsNullOrEmpty((string)alias.CPValue))
            {
                valString = alias.Default;
            }
            else
            {
                valString = (string)alias.CPValue;
            }
            return valString;
        }
    }
}
