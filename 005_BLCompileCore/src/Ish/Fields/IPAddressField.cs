using System;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Describes structure and characteristics of the standard IPAddress field.
    /// </summary>
    public class IPAddressField : Field, IFieldValue<byte[]>
    {
        /// <summary>
        /// Holds either null or exactly 16 bytes, the size of an IPv6 address.
        /// </summary>
        private byte[] value;

        /// <summary>
        /// Initializes a new instance of the IPAddressField class with default field values.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public IPAddressField(Layouts.IPAddressFieldLayout layout)
            : this(layout, new byte[16])
        {
        }

        /// <summary>
        /// Initializes a new instance of the IPAddressField class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        /// <param name="value">Field value</param>
        public IPAddressField(Layouts.IPAddressFieldLayout layout, byte[] value)
            : base(layout)
        {
            // The setter runs here, so a wrong-length array throws during construction.
            this.Value = value;
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public override System.TypeCode TypeCode
        {
            get { return System.TypeCode.Object; }
        }

        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        /// <exception cref="ArgumentException">Throws in case of invalid parameters</exception>
        public byte[] Value
        {
            get { return this.value; }
            set 
            {
                // Null is accepted and kept; only a non-null array must be 16 bytes long.
                if (value != null)
                {
                    if (value.Length != 16)
                    {
                        throw new ArgumentException("value");
                    }
                }
                // The caller's array is kept by reference, so later edits to it change this field.
                this.value = value;
            }
        }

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
