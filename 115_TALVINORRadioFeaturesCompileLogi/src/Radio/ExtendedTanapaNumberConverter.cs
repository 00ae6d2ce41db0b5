/*
 * During Pack, reads the tanapa number from the first VirtualRadioModel record and keeps only the
 * part after its first 10 characters. That tail becomes this field's CP value, so the extended
 * field holds whatever the base number does not.
 */
using System.Linq;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Converts the extended tanapa number from the GUI to CP
    /// </summary>
    [BLValueConverter("Radios", "RS_SWPARTNUMBER", (ProductFamily)8196, "")]
    public class ExtendedTanapaNumberConverter : CPStringConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// Convert GUI data to raw data.
        /// </summary>
        /// <param name="dlField">Given BL Field Object.</param>
        public override void Pack(IField dlField)
        {
            // The source is looked up from the top-level VirtualRadioModel record set rather than
            // from a sibling, and index 0 assumes at least one record exists.
            IStrField tanapaNumberField =
                dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].GetChildNotNull<IStrField>("RS_TANAPANUM");
            IStrField extendedTanapaNumberField = dlField.Cast<IStrField>();

            string restOfTanapaNumberValue = string.Empty;

            string tanapaNumberValue = tanapaNumberField.Value;
            // A null value, or one of 10 characters or fewer, keeps the empty default. For example
            // "0123456789AB" yields "AB", and a value of exactly ten characters yields an empty
            // string.
            if ((tanapaNumberValue != null) && (tanapaNumberValue.Length > 10))
            {
                restOfTanapaNumberValue = tanapaNumberValue.Substring(10);
            }

            // CPValue is assigned on every path, so an earlier extended value never survives a
            // shorter tanapa number.
            extendedTanapaNumberField.CPValue = restOfTanapaNumberValue;
        }

        #endregion
    }
}
