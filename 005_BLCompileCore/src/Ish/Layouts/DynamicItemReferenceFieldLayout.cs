/*
 * Describes a four-byte field that refers to another item by name, stored as a 16-bit type
 * followed by a 16-bit id. Pack writes the two halves of an IshItemName value at the data area
 * base plus the field offset. Unpack reads them back from the given base plus offset, recombines
 * them into one integer and appends an ItemReferenceField.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using System.Xml.Serialization;
using System.Collections.Generic;
using BL.Compile.Definitions;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Layouts
{
    public sealed class DynamicItemReferenceFieldLayout : FieldLayout
    {
        #region Constructors
        /// <summary>
        /// The name list is stored by reference, so later changes to the caller's list show through
        /// ReferencedIshNames. Only the relationship is validated here, and SelectorLayout starts
        /// as null.
        /// </summary>
        public DynamicItemReferenceFieldLayout(
            string name,
            int byteOffset,
            List<string> referingIshNames,
            ReferenceRelationship relationship)
            : base(name, TypeCode.Int32, byteOffset, FieldJustification.None)
        {
            if (!System.Enum.IsDefined(typeof(ReferenceRelationship), relationship))
            {
                throw new ArgumentException("relationship");
            }

            ReferencedIshNames = referingIshNames;
            this.Relationship = relationship;

            this.SelectorLayout = null;
        }
        #endregion

        #region Generic public properties
        public List<string> ReferencedIshNames { get; private set; }
        public List<int> ReferencedIshTypes { get; private set; } = new List<int>();
        public ReferenceRelationship Relationship { get; private set; }
        public FieldLayout SelectorLayout { get; private set; }
        /// <summary>
        /// Four bytes: the two 16-bit halves that Pack writes and Unpack reads.
        /// </summary>
        public override int Size { get { return 4; } }
        #endregion

        #region public methods
        public override void Pack(
            PartitionIOProvider ioProvider,
            LogHelper logHelper,
            object value,
            long dataAreaBaseOffset)
        {
            PackDynamicItemReferenceField(ioProvider, logHelper, this, value, dataAreaBaseOffset);
        }

        public override void Unpack(
            ByteBufferStreamReader reader,
            FieldCollection unpackedFields,
            int baseOffset)
        {
            UnpackIshItemReferenceField(reader, this, unpackedFields, baseOffset + this.Offset);
        }
        #endregion

        #region implementation
        private void PackDynamicItemReferenceField(
           PartitionIOProvider ioProvider, LogHelper logHelper,
            DynamicItemReferenceFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            IshItemName nameVal = new IshItemName(0, 0);
            // A null value still produces a reference: a warning is logged with the stream
            // position and type 0, id 0 are written. The field's four bytes are therefore written
            // in every case that reaches the writes. A non-null value that is not an IshItemName
            // makes the cast throw.
            if (value != null)
            {
                nameVal = (IshItemName)value;
            }
            else
            {
                Loger.Warn("Packing incorrect reference field of Position.", ioProvider.Writer.BaseStream.Position.ToString());
            }
            logHelper.LogItemReferenceField(
                ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, (ushort)nameVal.Type, (ushort)nameVal.Id);
            // The type is written before the id, and Unpack reads them back in the same order.
            ioProvider.Writer.Write((UInt16)nameVal.Type);
            ioProvider.Writer.Write((UInt16)nameVal.Id);
        }

        private static void UnpackIshItemReferenceField(
            ByteBufferStreamReader reader,
            DynamicItemReferenceFieldLayout layout,
            FieldCollection unpackedFields,
            Int32 offset)
        {
            reader.BaseStream.Position = offset;

            UInt16 nameType = reader.ReadUInt16();
            UInt16 nameId = reader.ReadUInt16();
            // The halves are recombined with the type in the upper 16 bits, so type 3 and id 7
            // give 0x00030007.
            IshItemName name = new IshItemName((nameType << 16) | nameId);

            ItemReferenceField itemReferenceField = new ItemReferenceField(layout, name);
            unpackedFields.Add(itemReferenceField);
        }
        #endregion
    }
}
