using System;

namespace BL.Compile.Core.Ish.Layouts
{
    /// <summary>
    /// Describes structure and characteristics of the standard Reference field.
    /// </summary>
    public abstract class ReferenceFieldLayout : FieldLayout
    {
        /// <summary>
        /// Initializes a new instance of the ReferenceFieldLayout class.
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="typeCode">The underlying field type code</param>
        /// <param name="offset">Field Offset</param>
        protected ReferenceFieldLayout(string name, System.TypeCode typeCode, int offset)
            : base(name, typeCode, offset, FieldJustification.MsbJustified)
        {
        }

        /// <summary>
        /// Gets the referenced IshType
        /// </summary>
        public abstract IshType ReferencedIshType { get; }

        /// <summary>
        /// Gets the relationship with the referenced record
        /// </summary>
        public abstract ReferenceRelationship Relationship { get; }
    }
}
