using System;
using System.Reflection;

namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary>
    /// Converts the node CPValue to its default value. For nodes that does not cope with CPValue = 0 as default (like list field)
    /// </summary>
    public class ResetToDefalutConverter : PackOnlyConverter
    {
        /// <summary>
        /// Contains the underlying converter. This converter will be used to pack the field after the default value has been set.
        /// </summary>
        private readonly IBLValueConverter _underlyingConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetToDefalutConverter"/> class - Copy constructor that use underlying converter.
        /// </summary>
        /// <param name="underlyingConverter">underlying converter to use</param>
        public ResetToDefalutConverter(IBLValueConverter underlyingConverter)
        {
            // A null converter falls back to the type-based handling in Pack.
            this._underlyingConverter = underlyingConverter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetToDefalutConverter"/> class - normal constructor.
        /// </summary>
        public ResetToDefalutConverter()
        {
        }

        /// <summary>
        /// Converts the data to the default value.
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            // DefaultOriginal is found by reflection, so it must be a public instance property on
            // the field's runtime type.
            PropertyInfo propertyInfo = dlField.GetType().GetProperty("DefaultOriginal");

            if (propertyInfo == null)
            {
                throw new ArgumentNullException("dlField", FormattableString.Invariant($"Cannot find property DefaultOriginal - {dlField?.FullName}"));
            }

            object resetValue = propertyInfo.GetValue(dlField, null);
            // A null default is rejected even when an underlying converter would pack from the
            // reset field.
            if (resetValue == null)
            {
                throw new ArgumentNullException("dlField", FormattableString.Invariant($"Cannot get value of property DefaultOriginal - {dlField?.FullName}"));
            }

            if (this._underlyingConverter != null)
            {
                // The field is reset before packing, so the underlying converter packs the reset
                // value and not the edited one.
                dlField.Reset(true);
                this._underlyingConverter.Pack(dlField);
            }
            else if (dlField is IListField)
            {
                // Choice lists need the default mapped through the choice map, because a raw 0 may
                // not be a valid choice.
                new CPListConverter().Pack(dlField as IListField, resetValue);
            }
            else if (dlField is IRefField)
            {
                new BLRefFieldConverter().Pack(dlField as IRefField, resetValue);
            }
            else
            {
                // Other fields take the default as their CPValue directly, without any conversion.
                dlField.CPValue = resetValue;
            }
        }
    }
}
