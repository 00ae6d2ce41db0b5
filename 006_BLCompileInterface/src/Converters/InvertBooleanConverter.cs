namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary>
    /// invert the unapcked bool value
    /// </summary>
    public class InvertBooleanConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            if (dlField is IBoolField boolField)
            {
                // The device stores the opposite of the displayed flag, in both directions.
                boolField.CPValue = !boolField.Value;
            }
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            if (dlField is IBoolField boolField)
            {
                // CPValue must be a boxed bool or this cast throws.
                boolField.Value = !(bool)boolField.CPValue;
            }
        }
    }
}
