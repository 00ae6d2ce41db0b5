using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Base converter that scrambles a string field value.
    /// </summary>
    public abstract class KeyencryptionConverter : PackOnlyConverter
    {
        /// <summary>
        /// string field max length.
        /// </summary>
        protected abstract uint Length { get; }


        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            // Cast to string field
            var strField = dlField.Cast<IStrField>();

            // Scramble Value
            dlField.CPValue = ScramblingUtilities.ConfigurationScrambler.Scramble(strField.Value, this.Length);
        }
    }
}
