/*
 * Describes a fixed-size byte area in a packed layout. Pack writes a ByteArrayValue's bytes at the
 * data area base plus the field offset. Any other value is treated as a single byte, converted
 * with Convert.ToByte and logged as an integer. Unpacking needs the enclosing IshItem. The item
 * overload works out how many bytes the field spans from whether that item is a list header, a
 * listlet or a composite, then adds a ByteArrayField over the reader's buffer at the field's
 * offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fields = BL.Compile.Core.Ish.Fields;
using Collections = BL.Compile.Core.Ish.Collections;
using Pritatro.Common.LegacyCustomException;
using System.Globalization;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Layouts
{
    public class ByteArrayFieldLayout : FieldLayout
    {
        private readonly int size;

        public ByteArrayFieldLayout(string name, int byteOffset, int size)
            : base(name, TypeCode.Object, byteOffset, FieldJustification.None)
        {
            this.size = size;
        }

        public override int Size
        {
            get { return this.size; }
        }

        public override void Pack(PartitionIOProvider ioProvider, LogHelper logHelper, object value, long dataAreaBaseOffset)
        {
            if (value is BL.Compile.Interface.ByteArrayValue)
            {
                PackByteArrayField(ioProvider, logHelper, this, value, dataAreaBaseOffset);
            }
            else
            {
                // Convert.ToByte throws OverflowException for numbers outside 0 to 255, and
                // exactly one byte is written whatever this layout's size is.
                PackByteArrayField_RemoveAfterUpdatePCRLayout(ioProvider,logHelper,this,value,dataAreaBaseOffset);
            }          
        }      

        public override void Unpack(ByteBufferStreamReader reader, Collections.FieldCollection unpackedFields, int baseOffset)
        {
            // This version is not used. Use the version that has an item defined.
            throw new LegacyCommonException(CommonErrorCode.ProgramFault);
        }

        public void Unpack(IshItem item, ByteBufferStreamReader reader, Collections.FieldCollection unpackedFields, int baseOffset)
        {
            UnpackByteArrayField(item, reader, this, unpackedFields, baseOffset + this.Offset);
        }

        private void PackByteArrayField(PartitionIOProvider ioProvider, LogHelper logHelper, ByteArrayFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            // The whole array is written, so the length of Data, not this layout's Size, decides
            // how many bytes follow the offset.
            byte[] dataBytes = ((BL.Compile.Interface.ByteArrayValue)value).Data.ToArray(); 
            logHelper.LogByteArrayField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, dataBytes);
            ioProvider.Writer.Write(dataBytes);
        }

        private void PackByteArrayField_RemoveAfterUpdatePCRLayout(PartitionIOProvider ioProvider, LogHelper logHelper, ByteArrayFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            byte dataBytes = Convert.ToByte(value, CultureInfo.InvariantCulture); 
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, dataBytes);
            ioProvider.Writer.Write(dataBytes);
        }


        /*  BL/055775: To unpack ecm field in Query response of experts */
        /// <summary>
        /// Method to unpack the byte array value
        /// </summary>
        /// <param name="item">header element for lists and structure element for composite fields</param>
        /// <param name="reader">ByteBufferStreamReader to read the packed Bytes</param>
        /// <param name="layout">Object of the class contains the conditions about the byte array field</param>
        /// <param name="unpackedFields">List of fields present in a packed response</param>
        /// <param name="offset">Current offset of the reader content</param>
        private void UnpackByteArrayField(IshItem item, ByteBufferStreamReader reader, ByteArrayFieldLayout layout, Collections.FieldCollection unpackedFields, int offset)
        {
            // A null item is rejected because the field length cannot be worked out without it.
            if (item == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullReference, "item");
            }

            // The position must be set before the buffer position is taken below, so that the new
            // field starts at this field's offset.
            reader.BaseStream.Position = offset;
            ByteBufferStream byteBuffreStream = reader.BaseStream;
            int size = 0;
            // For a list the field covers every entry, so a header with ListEntrySize 4 and Count
            // 3 gives 12 bytes; a listlet takes its entry size from its layout instead.
            if (item is ListHeaderItem)
            {
                ListHeaderItem listHeaderItem = (ListHeaderItem)item;
                size = listHeaderItem.ListEntrySize * listHeaderItem.Count;
            }
            else if (item is ListListletItem)
            {
                ListListletItem listletItem = (ListListletItem)item;
                size = listletItem.Layout.ListEntrySize * listletItem.Count;
            }
            else if (item is CompositeItem)
            {
                // Inside a composite the field has the fixed size passed to the constructor.
                size = layout.Size;
            }
            else
            {
                // Any other item type is refused, with its type and id in the message.
                throw new LegacyCommonException(CommonErrorCode.ProgramFault, string.Format(CultureInfo.InvariantCulture,"ISH Type: {0}, ISH ID: {1}", item.IshType, item.Id));
            }

            // The field gets the stream's internal buffer, the current position and the computed
            // size rather than bytes read here, and the reader position is not advanced by this
            // method.
            unpackedFields.Add(new Fields.ByteArrayField(layout, byteBuffreStream.InternalGetBuffer(), byteBuffreStream.InternalGetPosition(), size));
        }
    }
}
