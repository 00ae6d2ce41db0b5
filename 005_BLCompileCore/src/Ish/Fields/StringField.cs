using System;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard String field.
    /// </summary>
    public class StringField : Field, IFieldValue<string>
    {
        /// <summary>
        /// Initializes a new instance of the StringField class with default field values.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public StringField(Layouts.StringFieldLayout layout)
            : this(layout, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the StringField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="value">Field value</param>
        /// <exception cref="ArgumentException">Throws in case of invalid parameters</exception>
        public StringField(Layouts.StringFieldLayout layout, string value)
            : base(layout)
        {
            // Null is rejected, so Value starts non-null; the setter does not check, and can still
            // be given null later.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Empty strings are allowed and are what the single-argument constructor uses.
            this.Value = value;
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override System.TypeCode TypeCode
        {
            get { return System.TypeCode.String; }
        }

        /// <summary>
        /// Gets or sets the field Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets field value
        /// </summary>
        public object FieldValue
        {
            get
            {
                return this.Value;
            }
        }
    }
}
