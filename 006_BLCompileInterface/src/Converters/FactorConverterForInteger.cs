namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert a Integer with a factor and offset between CP and BL.
    /// </summary>
    public class FactorConverterForInteger : AbstractBLValueConverter
    {
        /// <summary>
        /// Factor value of BL
        /// </summary>
        private readonly int _factor;

        /// <summary>
        /// Initializes a new instance of the <see cref="FactorConverterForInteger"/> class.
        /// </summary>
        /// <param name="factor">multipiler value</param>
        public FactorConverterForInteger(int factor)
        {
            this._factor = factor;
        }

        /// <summary>
        /// Converts the BL value to CP value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            if (dlField is IIntegerField integerField)
            {
                // Values that are not whole multiples of the factor are rejected, so Pack never
                // truncates. A factor of 0 throws here.
                if (integerField.Value % this._factor != 0)
                {
                    throw new ArgumentException("CommonResources.AcgResources.ID_UIVALUEOUTSTEPSIZE");
                }

                // For factor 4, the value 12 packs as 3.
                integerField.CPValue = integerField.Value / this._factor;
            }
        }

        /// <summary>
        /// Converts the CP value to BL value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            // A field that is not an integer field is left unchanged in both directions.
            if (dlField is IIntegerField integerField)
            {
                // The product is computed as a long and then cast to int without overflow
                // checking.
                integerField.Value = (int)(Convert.ToInt64(integerField.CPValue, CultureInfo.InvariantCulture) * this._factor);
            }
        }
    }
}
