using System;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard Boolean field.
    /// </summary>
    public class BoolField : Field, IFieldValue<bool>
    {
        /// <summary>
        /// Initializes a new instance of the BoolField class with default field value: false.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public BoolField(Layouts.BoolFieldLayout layout)
            : this(layout, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BoolField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="value">Field value</param>
        public BoolField(Layouts.BoolFieldLayout layout, bool value)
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
            get { return System.TypeCode.Boolean; }
        }

        /// <summary>
        /// Gets or sets the field Value
        /// </summary>
        public bool Value { get; set; }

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
