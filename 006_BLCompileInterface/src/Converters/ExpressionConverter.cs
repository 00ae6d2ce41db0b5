namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Abstract expression converter.
    /// </summary>
    public abstract class ExpressionConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Represents a CP to GUI convert function
        /// </summary>
        protected ConvertInteger CP2GUI;

        /// <summary>
        /// Represents a GUI to CP convert function
        /// </summary>
        protected ConvertInteger GUI2CP;

        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            // Subclasses must assign GUI2CP before packing; a missing delegate throws instead of
            // leaving CPValue stale.
            if (this.GUI2CP == null)
            {
                throw new ArgumentException(FormattableString.Invariant($"{nameof(this.GUI2CP)} is missing : {dlField?.FullName}"));
            }

            // Only integer fields are supported, and the delegate does all the scaling.
            var field = dlField.Cast<IIntegerField>();
            field.CPValue = this.GUI2CP(field.Value);
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            // CP2GUI must be set before unpacking, for the same reason as GUI2CP.
            if (this.CP2GUI == null)
            {
                throw new ArgumentException(FormattableString.Invariant($"{nameof(this.CP2GUI)} is missing : {dlField?.FullName}"));
            }

            var field = dlField.Cast<IIntegerField>();
            // CPValue must convert to an int before the delegate gets it.
            field.Value = this.CP2GUI(Convert.ToInt32(field.CPValue, CultureInfo.InvariantCulture));
        }
    }
}
