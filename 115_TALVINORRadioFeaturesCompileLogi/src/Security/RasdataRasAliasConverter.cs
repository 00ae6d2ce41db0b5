namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert Rasdata Raw Address Alias data.
    /// </summary>
    [BLValueConverter("RASKeys", "RASDATA_RASALIAS", (ProductFamily)8324, "")]
    public class RasdataRasAliasConverter : CPStringConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// Convert GUI data to raw data.
        /// </summary>
        /// <param name="dlField">Given BL Field Object.</param>
        public override void Pack(IField dlField)
        {
            IStrField rasAliasField = dlField.Cast<IStrField>();
            // Trailing spaces are trimmed before the base string packing. An alias of "ABC  " is
            // stored as "ABC".
            base.Pack(rasAliasField, rasAliasField.Value.TrimEnd());
        }

        /// <summary>
        /// Convert raw data to GUI data.
        /// </summary>
        /// <param name="dlField">Given BL Field Object.</param>
        public override void UnPack(IField dlField)
        {
            // The base class fills Value first, and the trailing padding is trimmed afterwards, so
            // this order must stay.
            base.UnPack(dlField);
            IStrField rasAliasField = dlField.Cast<IStrField>();

            // A null Value from the base class would throw here.
            rasAliasField.Value = rasAliasField.Value.TrimEnd();
        }

        #endregion
    }
}
