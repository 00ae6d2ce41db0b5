/*
 * Base class for every field inside a data area. It validates and stores a field's type code, byte
 * offset and justification, and derives a packed 32-bit identifier once the field is attached to a
 * data area. Subclasses override Pack and Unpack; the base versions throw NotSupportedException.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Layouts
{
#region FieldLayout

    public abstract class FieldLayout : Layout, IFieldLayout, IChildLayout<DataAreaLayout>
    {
        #region Fields
        /// <summary>
        /// Largest accepted offset, inclusive. Shifted left by 16 it still fits below bit 29, so
        /// the offset bits in GetId never overlap the top three bits.
        /// </summary>
        public const Int32 MaxByteOffset = 2440;

        private DataAreaLayout parent;
        #endregion

        #region Constructors
        protected FieldLayout(
            string name,
            TypeCode typeCode,
            Int32 offset,
            FieldJustification justification)
            : base(name)
        {
            if (!System.Enum.IsDefined(typeof(TypeCode), typeCode))
            {
                throw new ArgumentException("typeCode");
            }

            if (!System.Enum.IsDefined(typeof(FieldJustification), justification))
            {
                throw new ArgumentException("justification");
            }

            if (offset < 0 || offset > FieldLayout.MaxByteOffset)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            // Id stays -1 until Parent is assigned, because computing it needs the parent data
            // area and that area's structure.
            this.Id = -1;
            this.Type = typeCode;
            this.Offset = offset;
            this.Justification = justification;

            this.parent = null;
        }
        #endregion

        #region Public properties
        public DataAreaLayout Parent
        {
            get
            {
                return this.parent;
            }
            // Each assignment recomputes Id through the virtual GetId, which dereferences the new
            // parent, so the value must not be null.
            internal set
            {
                this.parent = value;
                this.Id = this.GetId();
            }
        }

        public TypeCode Type { get; private set; }

        public Int32 Offset { get; private set; }

        public FieldJustification Justification { get; private set; }
        #endregion

        #region Protected methods
        /// <summary>
        /// Bit layout: bits 0-13 hold the first IshType's value, bits 14-15 the area type, bits
        /// 16-28 the offset and bits 29-31 the constant 7. Example: type value 5, area type 1 and
        /// offset 12 give 0x5 | 0x4000 | 0xC0000 | 0xE0000000 = 0xE00C4005, which is negative as an
        /// Int32.
        /// </summary>
        protected virtual Int32 GetId()
        {
            IshType ishType = this.parent.Parent.IshTypes[0];
            Int32 mask = 0x07; // Update ref is for Int32 data type for now

            Int32 id =
                ((ishType.Value & 0x3FFF) |
                (((Int32)this.parent.AreaType << 14) & 0xC000) |
                ((this.Offset << 16) & 0x1FFFFFFF) |
                (mask << 29));
            return id;
        }
        #endregion

        #region IFieldLayout Members
       public Int32 Id { get; private set; }

        public virtual void Pack(
            PartitionIOProvider ioProvider,
            LogHelper logHelper,
            Object value, Int64 dataAreaBaseOffset)
        {
            throw new NotSupportedException();
        }

        public virtual void Unpack(
            ByteBufferStreamReader reader,
            FieldCollection unpackedFields, Int32 baseOffset)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
#endregion
}
