namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary>
    /// A  Converter via two different converts to convert Hex and Dec number
    /// </summary>
    public class DecHexConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
        }
    }
}
