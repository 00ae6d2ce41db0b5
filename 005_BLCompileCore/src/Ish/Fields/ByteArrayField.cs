using System;
using System.IO;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard Byte Array field.
    /// </summary>
    public class ByteArrayField : Field, IFieldValue<MemoryStream>
    {
        /// <summary>
        /// Initializes a new instance of the ByteArrayField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="buffer">Field Data Buffer</param>
        /// <param name="offset">Offset in the buffer</param>
        /// <param name="count">The length of field value</param>
        public ByteArrayField(Layouts.ByteArrayFieldLayout layout, byte[] buffer, int offset, int count)
            : base(layout)
        {
            // The stream's capacity is count, and after the write its position is left at its end.
            Value = new MemoryStream(count);
            Value.Write(buffer, offset, count);
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override TypeCode TypeCode
        {
            get { return TypeCode.Object; }
        }

        /// <summary>
        /// Gets or sets the field Value
        /// </summary>
        public MemoryStream Value { get; set; }

        /// <summary>
        /// Gets the field Value
        /// </summary>
        public object FieldValue
        {
            get
            {
               // A new wrapper is built on each read, but it holds the same stream, so reads
               // through it share its position.
               var fieldValue = new BL.Compile.Interface.ByteArrayValue();
               fieldValue.Data = this.Value;
               return fieldValue;
            }
        }
    }
}
