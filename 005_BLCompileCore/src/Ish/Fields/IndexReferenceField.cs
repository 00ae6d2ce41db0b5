using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Core.Ish.Layouts;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard byte index based Reference field.
    /// </summary>
    public class IndexReferenceField : Field, IFieldValue<ushort>
    {
        /// <summary>
        /// Initializes a new instance of the IndexReferenceField class with default field values.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public IndexReferenceField(IndexReferenceFieldLayout layout)
            : this(layout, IshItemName.Null, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the IndexReferenceField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="type">Field Value Type</param>
        /// <param name="id">Field Value ID</param>
        /// <param name="index">Field Value byte offset</param>
        public IndexReferenceField(IndexReferenceFieldLayout layout, int type, int id, ushort index)
            : this(layout, new IshItemName(type, id), index)
        {
        }

        /// <summary>
        /// Initializes a new instance of the IndexReferenceField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="name">The reference IshItemName</param>
        /// <param name="index">Field index of the reference IshItemName</param>
        public IndexReferenceField(IndexReferenceFieldLayout layout, IshItemName name, ushort index)
            : base(layout)
        {
            // Name and index are stored as given, with no check against the layout.
            this.Name = name;
            this.Value = index;
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override System.TypeCode TypeCode
        {
            get { return System.TypeCode.UInt16; }
        }

        /// <summary>
        /// Gets The reference IshItemName
        /// </summary>
        public IshItemName Name { get; private set; }

        /// <summary>
        /// Gets or sets The field index of the reference IshItemName
        /// </summary>
        public ushort Value { get; set; }

        /// <summary>
        /// Returns a new field instance that holds the same layout, name and index, not the raw
        /// index value.
        /// </summary>
        public object FieldValue
        {
            get
            {
                // If the layout is not an IndexReferenceFieldLayout, the cast gives null and the
                // base constructor throws.
                var fieldValue = new IndexReferenceField(this.Layout as IndexReferenceFieldLayout, this.Name, this.Value);
                return fieldValue;
            }
        }

               /// <summary>
               /// base.ToString is object's default, so the output is the type name followed by the
               /// name and index.
               /// </summary>
               public override string ToString()
        {
            string formatString = base.ToString();
            formatString = FormattableString.Invariant($"{formatString}({this.Name}, {this.Value})");
            return formatString;
        }
    }
}
