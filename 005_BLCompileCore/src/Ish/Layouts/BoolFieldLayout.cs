/*
 * Packs and unpacks one boolean stored as a single bit of a byte in a partition data area. Pack
 * seeks to the field offset and turns the bool into a bit with the IntMask built from the bit
 * offset. It ORs that bit into the byte already there, or into a new byte added at the stream end,
 * then logs and writes the byte. Unpack reads the byte at the base plus the field offset and adds
 * a BoolField.
 */
using System;

using BL.Compile.Core.Ish.Fields;
using Fields = BL.Compile.Core.Ish.Fields;
using BL.Compile.Core.Ish.Collections;
using Collections = BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Layouts
{
    public class BoolFieldLayout : FieldLayout
    {
        public BoolFieldLayout(string name, int byteOffset, int bitOffset)
            : base(name, TypeCode.Boolean, byteOffset, FieldJustification.None)
        {
            this.BitOffset = bitOffset;
            this.Mask = new IntMask(bitOffset, 1);
        }

        /// <summary>
        /// Keeps the low 29 bits of the base id and puts the mask's bit offset in the top three
        /// bits, so bit offset 5 adds 5 &lt;&lt; 29 = 0xA0000000.
        /// </summary>
        protected override int GetId()
        {
            return (base.GetId() & 0x1FFFFFFF) | (this.Mask.BitOffset << 29);
        }

        public override int Size
        {
            get { return 1; }
        }

        public int BitOffset
        {
            get;
            private set;
        }

        public IntMask Mask
        {
            get;
            private set;
        }

        public override void Pack(PartitionIOProvider ioProvider, LogHelper logHelper, object value, long dataAreaBaseOffset)
        {
            PackBoolField(ioProvider, logHelper, this, value, dataAreaBaseOffset);
        }

        public override void Unpack(ByteBufferStreamReader reader, FieldCollection unpackedFields, int baseOffset)
        {
            UnpackBoolField(reader, this, unpackedFields, baseOffset + this.Offset);
        }

        private void PackBoolField(PartitionIOProvider ioProvider, LogHelper logHelper, BoolFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;

            byte packedBits = (byte)layout.Mask.Apply(((bool)value) ? 1 : 0, MaskApplication.Pack);
            byte newBits;
            // At or past the end of the stream there is no byte to merge with, so the stream grows
            // by one byte and only this field's bit is used.
            if (ioProvider.Writer.BaseStream.Length - ioProvider.Writer.BaseStream.Position < 1)
            {
                ioProvider.Writer.BaseStream.SetLength(ioProvider.Writer.BaseStream.Position + 1);
                newBits = packedBits;
            }
            else
            {
                // Otherwise the existing byte is ORed with this bit, keeping bits set by earlier
                // fields in the same byte; stepping the reader back one lets the write land on the
                // byte just read when reader and writer share a stream.
                byte existingBits = ioProvider.Reader.ReadByte();
                ioProvider.Reader.BaseStream.Position--;
                newBits = (byte)(existingBits | packedBits);
            }
            logHelper.LogBooleanField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, (bool)value, layout.Mask.BitOffset, (byte)layout.Mask.Mask);
            ioProvider.Writer.Write(newBits);
        }

        private void UnpackBoolField(ByteBufferStreamReader reader, BoolFieldLayout layout, Collections.FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;
            byte packedBits = reader.ReadByte();
            // Any non-zero unmasked result counts as true.
            bool value = (layout.Mask.Apply(packedBits, MaskApplication.Unpack) > 0);

            // Create new field and add it to our field list
            Fields.BoolField field = new Fields.BoolField(layout, value);
            unpackedFields.Add(field);
        }


    }
}
