namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Covert RASDATA_RASALIAS from BR_RASALIAS
    /// </summary>
    [BLValueConverter("RASKeys", "RASDATA_RASALIAS", (ProductFamily)48, "")]
    internal class RasdataAliasConverter : UnpackOnlyConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="RasdataAliasConverter" /> class.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502: Avoid excessive complexity",
            Justification = "This function could not be split.")]
        public RasdataAliasConverter()
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Convert raw data to GUI data.
        /// </summary>
        /// <param name="dlField">Given BL Field Object.</param>
        public override void UnPack(IField dlField)
        {
            // This is an unpack-only converter, so the alias is only ever read from BR_RASALIAS
            // and never written back.
            IStrField rasAliasField = dlField.Cast<IStrField>();
            IStrField brRasDataRasAliasField = dlField.GetSiblingNotNull<IStrField>("BR_RASALIAS");

            // The raw CP value of the BR_RASALIAS sibling is taken as a string with the invariant
            // culture. The sibling must exist.
            string rasAlias = Convert.ToString(brRasDataRasAliasField.CPValue, NumberFormatInfo.InvariantInfo);
            // The stored alias may carry trailing padding, which is trimmed for display. Leading
            // spaces are kept.
            rasAliasField.Value = rasAlias.TrimEnd();
        }

        #endregion
    }
}
