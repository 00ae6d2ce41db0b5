namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the integer and BCH Code
    /// </summary>
    public class Integer2BchStringConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();
            // Hex digits are lowercase and padded to an even length, so 255 gives "ff" and 4095
            // gives "0fff".
            var value = Convert.ToString(field.Value, 16);
            if (value.Length % 2 != 0)
            {
                value = "0" + value;
            }

            field.CPValue = value;
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();

            string blValue;
            try
            {
                blValue = Convert.ToString(field.CPValue, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                // The rethrow keeps the field name and raw CPValue for diagnosis.
                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "{0}\tField {1} CPValue {2}", e.Message, field?.FullName, field?.CPValue));
            }

            if (string.IsNullOrEmpty(blValue))
            {
                // A missing or empty device value reads as 0.
                blValue = "0";
            }

            field.Value = Convert.ToInt32(blValue, 16);
        }
    }
}
