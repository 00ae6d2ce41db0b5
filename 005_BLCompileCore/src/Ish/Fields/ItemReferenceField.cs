using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard IshItemName based Reference field.
    /// </summary>
    public class ItemReferenceField : Field, IFieldValue<IshItemName>
    {
        /// <summary>
        /// Initializes a new instance of the ItemReferenceField class with default field values.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public ItemReferenceField(Layouts.ItemReferenceFieldLayout layout)
            : this(layout, new IshItemName())
        {
        }

        /// <summary>
        /// Initializes a new instance of the ItemReferenceField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="value">Field value</param>
        public ItemReferenceField(Layouts.ItemReferenceFieldLayout layout, IshItemName value)
            : base(layout)
        {
            // Both layout kinds reach the same Field base; the type code is Int32 whichever layout
            // is used.
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the ItemReferenceField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public ItemReferenceField(Layouts.DynamicItemReferenceFieldLayout layout):this(layout, new IshItemName())
        {
            
        }
        /// <summary>
        /// Initializes a new instance of the Item Reference field
        /// </summary>
        /// <param name="layout">Layout for the field</param>
        /// <param name="value">Value for the field</param>
        public ItemReferenceField(Layouts.DynamicItemReferenceFieldLayout layout, IshItemName value) : base(layout)
        {
            // The dynamic layout overload stores the value the same way as the static one.
            this.Value = value;
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override System.TypeCode TypeCode
        {
            // The type code is fixed at Int32 even though the value is an IshItemName.
            get { return System.TypeCode.Int32; }
        }

        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        public IshItemName Value { get; set; }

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
