namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the numeric field between CP representation and BL representation
    /// </summary>
    public class CPNumericStepConverter : AbstractBLValueConverter, IStdBLValueConverter<INumericField>
    {
        /// <summary>
        /// Packs a data layer node field. Convert the Hardware compatible value from BL
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            // Integer fields are tried first; every other field must cast to a decimal field.
            if (dlField is IIntegerField integerField)
            {
                this.Pack(integerField, integerField.Value);
            }
            else
            {
                IDecimalField decimalField = dlField.Cast<IDecimalField>();
                this.Pack(decimalField, decimalField.Value);
            }
        }

        /// <summary>
        /// Unpacks a data layer node field. Convert the hardware compatible value into BL representation
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            // A field that is not numeric reaches Unpack as null.
            this.Unpack(dlField as INumericField, dlField.CPValue);
        }

        /// <summary>
        /// Converts the numeric field value from BL to hardware compatible value
        /// </summary>
        /// <param name="dlField">Compile node</param>
        /// <param name="value">BL Value</param>
        public void Pack(INumericField dlField, object value)
        {
            if (dlField is IIntegerField integerField)
            {
                // A step of 0 means no scaling, and it also avoids dividing by zero.
                if (integerField.Step == 0)
                {
                    integerField.CPValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    return;
                }

                // Integer division drops any remainder, so 25 with step 10 packs as 2 and unpacks
                // as 20.
                integerField.CPValue = Convert.ToInt32(value, CultureInfo.InvariantCulture) / integerField.Step;
                return;
            }

            IDecimalField decimalField = dlField.Cast<IDecimalField>();
            // The decimal quotient is rounded by Convert.ToInt64 to the nearest integer, ties to
            // even; a step of 0 throws here.
            decimalField.CPValue = Convert.ToInt64(Convert.ToDecimal(value, CultureInfo.InvariantCulture) / decimalField.Step);
        }

        /// <summary>
        /// Converts the numeric field hardware compatible value to BL representation
        /// </summary>
        /// <param name="dlField">Compile node</param>
        /// <param name="cpValue">Hardware value</param>
        public void Unpack(INumericField dlField, object cpValue)
        {
            if (dlField is IIntegerField integerField)
            {
                if (integerField.Step == 0)
                {
                    integerField.Value = Convert.ToInt32(cpValue, CultureInfo.InvariantCulture);
                    return;
                }

                // This multiplies back by the step, so it only restores values that were whole
                // multiples of the step.
                integerField.Value = Convert.ToInt32(cpValue, CultureInfo.InvariantCulture) * integerField.Step;
                return;
            }

            IDecimalField decimalField = dlField.Cast<IDecimalField>();
            // Step is converted to decimal before multiplying, so the step's type is not fixed by
            // this code.
            decimalField.Value = Convert.ToDecimal(cpValue, CultureInfo.InvariantCulture) * Convert.ToDecimal(decimalField.Step);
        }
    }
}
