using System;
using System.Diagnostics.CodeAnalysis;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard integer field.
    /// </summary>
    /// <typeparam name="T">Underlying field's integer type</typeparam>
    public class IntField<T> : Field, IFieldValue<T> where T : struct, IComparable<T>
    {
        /// <summary>
        /// Initializes a new instance of the IntField class with default field value: 0.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public IntField(Layouts.IntFieldLayout layout)
            : this(layout, default(T))
        {
        }

        /// <summary>
        /// Initializes a new instance of the IntField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="value">Field value</param>
        public IntField(Layouts.IntFieldLayout layout, T value)
            : base(layout)
        {
            // T must match the layout's type code, for example IntField of ushort needs a UInt16
            // layout.
            if (layout.Type != System.Type.GetTypeCode(typeof(T)))
            {
                throw new ArgumentException("layout");
            }

            this.Value = value;
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override System.TypeCode TypeCode
        {
            // The type code comes from the layout, which the constructor has checked against T.
            get { return this.Layout.Type; }
        }

        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        public T Value { get; set; }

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
