namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the CP Value to String Number
    /// </summary>
    public class StringNumberConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // Value must be a parseable integer string; a null string packs as 0 and text throws a
            // FormatException.
            field.CPValue = Convert.ToInt64(field.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // CPValue must be a boxed long, or the cast throws.
            field.Value = Convert.ToString((long)field.CPValue, CultureInfo.InvariantCulture);
        }
    }
}
