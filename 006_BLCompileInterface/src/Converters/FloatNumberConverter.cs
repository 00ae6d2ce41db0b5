namespace BL.Compile.Interface.Converters
{
    using System;
    using BL.Core.Interface;

    /// <summary>
    /// the converter of float number
    /// </summary>
    public class FloatNumberConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// scale 
        /// </summary>
        private readonly int _factor1;

        /// <summary>
        /// The second factor
        /// </summary>
        private readonly int _factor2;

        /// <summary>
        /// Initializes a new instance of the <see cref="FloatNumberConverter" /> class.
        /// </summary>
        public FloatNumberConverter(int factor1, int factor2)
        {
            // The constructor arguments are powers of ten: factor1 = 1 and factor2 = 2 store 10
            // and 100.
            this._factor1 = (int)Math.Round(Math.Pow(10, factor1));
            this._factor2 = (int)Math.Round(Math.Pow(10, factor2));
        }

        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            double value = Convert.ToDouble(dlField.Cast<IDecimalField>().Value);

            // The device value is logarithmic: with the stored 10 and 100, the value 1 packs as
            // round(10*log10(100)) = 20. A value of zero or below gives an infinite or NaN result,
            // which the conversion rejects with an OverflowException.
            int cp = Convert.ToInt32(Math.Round(this._factor1 * Math.Log10(value * this._factor2)));

            dlField.CPValue = cp;
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            IDecimalField field = dlField.Cast<IDecimalField>();

            // CPValue may hold a boxed int or long; it is converted to long here.
            long value = Convert.ToInt64(field.CPValue);

            // This reverses Pack: 10^(20/10)/100 = 1, rounded to two decimals.
            double floatValue = Math.Round(Math.Pow(10.0, value * 1.0 / this._factor1) / this._factor2, 2);

            field.Value = Convert.ToDecimal(floatValue);
        }
    }
}
