/*
 * Builds a display string for this field during UnPack by joining the raw CP values of three
 * sibling fields with dots. No Pack logic is defined here, so the field is only filled when
 * reading data.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using System.Globalization;

    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Code plug version = Major + Minor + Ver
    /// </summary>
    [BLValueConverter("Radios", "RS_SECVERS", (ProductFamily)11958, "")]
    public class CodeplugVersionConverter : UnpackOnlyConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// Convert raw data to GUI data.
        /// </summary>
        /// <param name="dlField">Given BL Field Object.</param>
        public override void UnPack(IField dlField)
        {
            // The target field is set through Value, while the three parts below are read through
            // CPValue. The version string is therefore built from the stored raw values, not from
            // their GUI forms.
            IStrField codePlugVer = dlField.Cast<IStrField>();
            IStrField major = dlField.GetSiblingNotNull<IStrField>("RS_MAJSECVERS");
            IStrField minor = dlField.GetSiblingNotNull<IStrField>("RS_MIDSECVERS");
            IStrField version = dlField.GetSiblingNotNull<IStrField>("RS_MINSECVERS");

            // Invariant formatting keeps the output independent of locale. CP values 2, 14 and 7
            // give "2.14.7", and each part is inserted as given, with no padding.
            codePlugVer.Value = string.Format(
                NumberFormatInfo.InvariantInfo,
                "{0}.{1}.{2}",
                major.CPValue,
                minor.CPValue,
                version.CPValue);
        }

        #endregion
    }
}
