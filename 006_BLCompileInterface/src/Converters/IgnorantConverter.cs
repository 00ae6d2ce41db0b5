namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary>
    /// Convert nothing.
    /// </summary>
    public class IgnorantConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IgnorantConverter"/> class
        /// </summary>
        public IgnorantConverter()
        {
            // The unpack CP-value check is turned off because this converter touches nothing.
            this.checkCPValueForUnpack = false;
        }

        /// <summary>
        /// Converts the BL value to CP value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
        }

        /// <summary>
        /// Converts the CP value to BL value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
        }
    }
}
