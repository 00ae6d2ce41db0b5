namespace BL.Compile.Interface.Converters
{
    using System;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the Integer and BCD Code
    /// </summary>
    public class Integer2BcdStringConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();
            // The device value is the plain decimal string of the integer, for example 1234
            // becomes "1234"; no nibble packing happens here.
            field.CPValue = this.PackField(dlField);
        }

        /// <summary>
        /// pack the string
        /// </summary>
        /// <param name="dlField">the compile field</param>
        /// <returns>the packed value</returns>
        public string PackField(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();
            var cpValue = Convert.ToString(field.Value, 10);
            return cpValue;
        }
        
        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();
            field.Value = this.UnpackField(dlField);
        }

        /// <summary>
        /// Unpack the version
        /// </summary>
        /// <param name="dlField">the compile field</param>
        /// <returns>the unpacked value</returns>
        public int UnpackField(IField dlField)
        {
            var field = dlField.Cast<IIntegerField>();
            // CPValue must be a string or null; another type throws on the cast.
            var blValue = (string)field.CPValue;
            if (!string.IsNullOrEmpty(blValue))
            {
                // A non-numeric string throws a FormatException.
                var value = Convert.ToInt32(blValue, 10);
                return value;
            }
            else
            {
                // An empty device string is an error, not a zero.
                throw new ArgumentNullException("dlField", FormattableString.Invariant($"Empty BCD string: {dlField?.FullName} - {field?.Value}"));
            }
        }
    }
}
