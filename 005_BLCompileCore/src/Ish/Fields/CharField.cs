using System;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard Char field.
    /// </summary>
    public class CharField : Field, IFieldValue<char>
    {
        /// <summary>
        /// Initializes a new instance of the CharField class with default field value: 0.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public CharField(Layouts.CharFieldLayout layout)
            : this(layout, '\0')
        {
        }

        /// <summary>
        /// Initializes a new instance of the CharField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="value">Field value</param>
        public CharField(Layouts.CharFieldLayout layout, char value)
            : base(layout)
        {
            // The value is stored as given and is not checked against the layout.
            this.Value = value;
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override System.TypeCode TypeCode
        {
            get { return System.TypeCode.Char; }
        }

        /// <summary>
        /// Gets or sets the field Value
        /// </summary>
        public char Value { get; set; }

        /// <summary>
        /// Gets the field Value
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
