using System;
using System.Globalization;

namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary>
    /// Convert the numeric step field and adjust the value according to Min value
    /// </summary>
    public class CPNumericStepWithOffsetConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Converts the BL value to CP value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            // The device value counts steps up from Min, so for Min 10 and step 5, a value of 25
            // packs as 3.
            if (dlField is IIntegerField integerField)
            {
                if (integerField.Step == 0)
                {
                    // With a step of 0 the Min offset is not applied.
                    integerField.CPValue = Convert.ToInt32(integerField.Value);
                    return;
                }

                // The division happens before the int conversion, so the result depends on the
                // types of Value and Step.
                integerField.CPValue = Convert.ToInt32((integerField.Value - integerField.Min) / integerField.Step);
                return;
            }

            IDecimalField decimalField = dlField.Cast<IDecimalField>();
            // The decimal result is rounded to the nearest integer, ties to even; a step of 0
            // throws here.
            decimalField.CPValue = Convert.ToInt64((decimalField.Value - decimalField.Min) / decimalField.Step);
        }

        /// <summary>
        /// Converts the CP value to BL value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            if (dlField is IIntegerField integerField)
            {
                if (integerField.Step == 0)
                {
                    integerField.Value = Convert.ToInt32(integerField.CPValue, CultureInfo.InvariantCulture);
                    return;
                }

                // This reverses Pack: 3 * 5 + 10 = 25.
                integerField.Value = Convert.ToInt32(integerField.CPValue, CultureInfo.InvariantCulture) * integerField.Step + integerField.Min;
                return;
            }

            IDecimalField decimalField = dlField.Cast<IDecimalField>();
            decimalField.Value = Convert.ToDecimal(decimalField.CPValue, CultureInfo.InvariantCulture) * Convert.ToDecimal(decimalField.Step) + decimalField.Min;
        }
    }
}
