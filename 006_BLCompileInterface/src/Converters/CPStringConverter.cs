namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Diagnostics;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the string value between CP representation and BL representation
    /// </summary>
    public class CPStringConverter : AbstractBLValueConverter, IStdBLValueConverter<IStrField>
    {
        /// <summary>
        /// Packs a data layer node field. Convert the Hardware compatible value from BL
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            // The field is packed from its own Value through the typed overload below.
            var field = dlField.Cast<IStrField>();
            if (field != null)
            {
                this.Pack(field, field.Value);
            }
        }

        /// <summary>
        /// Unpacks a data layer node field. Convert the hardware compatible value into BL representation
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // A CPValue whose runtime type is named IshItemName is left as it is; only a trace
            // line is written. A null CPValue goes on to the typed Unpack.
            if (dlField.CPValue != null && dlField.CPValue.GetType().Name == "IshItemName")
            {
                Trace.WriteLine("Converting IshItemName field for string: ", dlField.FullName);
                return;
            }

            if (field != null)
            {
                // The typed Unpack casts CPValue to string, so any other type throws.
                this.Unpack(field, field.CPValue);
            }
        }

        /// <summary>
        /// Converts the string value from BL to hardware compatible value
        /// </summary>
        /// <param name="field">Compile node</param>
        /// <param name="value">BL Value</param>
        public void Pack(IStrField field, object value)
        {
            // The value passes through unchanged.
            field.CPValue = value;
        }

        /// <summary>
        /// Converts the string hardware value to BL representation
        /// </summary>
        /// <param name="field">Compile node</param>
        /// <param name="cpValue">Hardware value</param>
        public void Unpack(IStrField field, object cpValue)
        {
            field.Value = (string)cpValue;
        }
    }
}
