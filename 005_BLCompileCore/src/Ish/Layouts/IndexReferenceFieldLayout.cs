/*
 * Describes a six-byte field that points into a list: an item name made of a 2-byte type and a
 * 2-byte id, followed by a 2-byte index value. The referenced type must be a list header type.
 * Pack positions the writer at the data area base plus the field offset, writes the name through
 * IshItemHelper and then the index value. Unpack reads the three values in the same order and
 * appends an IndexReferenceField.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using System.Xml.Serialization;
using BL.Compile.Definitions;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Layouts
{
    public class IndexReferenceFieldLayout : ReferenceFieldLayout
    {
    #region Fields
        private readonly IshType referencedIshType;
        private readonly ReferenceRelationship relationship;
    #endregion

        #region Constructors
        public IndexReferenceFieldLayout(
            string name,
            int byteOffset,
            IshType referencedIshType,
            ReferenceRelationship relationship)
            : base(name, TypeCode.Object, byteOffset)
        {
            // Only a non-null ListHeaderType is accepted; the relationship is stored without
            // validation.
            if (referencedIshType == null)
            {
                throw new ArgumentNullException("referencedIshType");
            }

            if (!(referencedIshType is ListHeaderType))
            {
                throw new ArgumentException("referencedIshType");
            }

            this.referencedIshType = referencedIshType;
            this.relationship = relationship;
        }
        #endregion
        #region Generic public properties
        public override IshType ReferencedIshType { get { return this.referencedIshType; } }
        public override ReferenceRelationship Relationship { get { return this.relationship; } }
        public override int Size { get { return 6; } } // 2 + 2 + 2 = 6
        #endregion

        #region Public methods
        public override void Pack(
            PartitionIOProvider ioProvider,
            LogHelper logHelper,
            object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + this.Offset;
            // value must be an IndexReferenceField. The name is taken from its Name and the index
            // from its Value.
            IndexReferenceField valueRef = (IndexReferenceField)value;
            IshItemHelper.PackIshItemName(
                ioProvider, logHelper,
                valueRef.Name, this.Name);
            // The logged position is wherever the name write left the stream, which is exactly
            // where the index value is written next.
            logHelper.LogIntegerField(
                ioProvider.Logger, this.Name, ioProvider.Writer.BaseStream.Position, valueRef.Value);
            ioProvider.Writer.Write(valueRef.Value);
        }

        public override void Unpack(
            ByteBufferStreamReader reader,
            FieldCollection unpackedFields,
            Int32 baseOffset)
        {
            this.UnpackIndexReferenceField(reader, this, unpackedFields, baseOffset + this.Offset);
        }
        #endregion

        #region Implementation
        private void UnpackIndexReferenceField(
            ByteBufferStreamReader reader,
            IndexReferenceFieldLayout layout,
            FieldCollection unpackedFields,
            Int32 offset)
        {
            reader.BaseStream.Position = offset;

            // The reads follow the 2 + 2 + 2 order behind Size: the type and id go through
            // ReadInt16 and are widened to Int32, then the index is read through ReadUInt16.
            Int32 nameType = reader.ReadInt16();     // Name type.
            Int32 nameId = reader.ReadInt16();       // Name id.
            UInt16 indexValue = reader.ReadUInt16(); // Value

            IndexReferenceField indexReferenceField =
                new IndexReferenceField(layout, nameType, nameId, indexValue);
            unpackedFields.Add(indexReferenceField);
        }
        #endregion
    }
}
