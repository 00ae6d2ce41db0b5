namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert a float with a factor and offset between CP and BL.
    /// </summary>
    public class FactorConverterForFloatNumber : AbstractBLValueConverter
    {
        /// <summary>
        /// Base value of BL
        /// </summary>
        private readonly decimal _base;

        /// <summary>
        /// Multipiler value of BL
        /// </summary>
        private readonly decimal _multipiler;

        /// <summary>
        /// Devider value of BL
        /// </summary>
        private readonly decimal _devider;

        /// <summary>
        /// Initializes a new instance of the <see cref="FactorConverterForFloatNumber"/> class.
        /// </summary>
        /// <param name="baseV">base value</param>
        /// <param name="multipiler">multipiler value</param>
        /// <param name="devider">devider value</param>
        public FactorConverterForFloatNumber(int baseV, int multipiler, int devider)
        {
            // The int values widen to decimal without loss.
            this._base = baseV;
            this._multipiler = multipiler;
            this._devider = devider;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FactorConverterForFloatNumber"/> class.
        /// </summary>
        /// <param name="baseV">base value</param>
        /// <param name="multipiler">multipiler value</param>
        /// <param name="devider">devider value</param>
        public FactorConverterForFloatNumber(double baseV, double multipiler, double devider)
        {
            // Casting from double can throw for values outside the decimal range or for NaN.
            this._base = (decimal)baseV;
            this._multipiler = (decimal)multipiler;
            this._devider = (decimal)devider;
        }

        /// <summary>
        /// Converts the BL value to CP value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IDecimalField>();
            // The value must be an exact multiple: with base 0, multiplier 1 and divider 0.5, the
            // value 2.3 gives 2.3 % 0.5 = 0.3 and is rejected.
            if (((field.Value - this._base) * this._multipiler % this._devider) != 0)
            {
                throw new ArgumentException("CommonResources.AcgResources.ID_UIVALUEOUTSTEPSIZE");
            }

            // Math.Round on a decimal rounds ties to even. The int conversion throws when the
            // result exceeds the int range.
            field.CPValue = Convert.ToInt32(Math.Round((field.Value - this._base) * this._multipiler / this._devider));
        }

        /// <summary>
        /// Converts the CP value to BL value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IDecimalField>();
            // This reverses Pack: base 0, multiplier 1, divider 0.5 and CP 5 give 0 + 5*0.5/1 =
            // 2.5.
            field.Value = this._base + (Convert.ToInt64(field.CPValue, CultureInfo.InvariantCulture) * this._devider) / this._multipiler;
        }
    }
}
