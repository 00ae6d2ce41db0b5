/*
 * Builds items from the v3 partition layout, which, unlike v2, stores a list header's capacities,
 * entry count and data-area size inside the item itself. Each overload reads the fixed fields
 * through the reader and then locates the variable parts in the reader's underlying buffer. It
 * wraps those parts as ByteBufferStream slices and moves the stream on with InternalEmulateRead,
 * so the reader finishes exactly at the item's end. PartitionImageReader passes a length that
 * already excludes the CRC and, when present, the one-byte structure indicator.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.ISHBasic;
using BL.Compile.Interface;

namespace BL.Compile.Core.Ish
{
    internal class IshItemV3Factory : IshItemFactory
    {
        public override CompositeItem CreateItem(
            CompositeType ishType,
            int id,
            CompositeLayout layout,
            int length,
            ByteBufferStreamReader reader)
        {
            // Only the reader is checked; the type and layout are passed on to CompositeItem as
            // given.
            if (reader==null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var stream = reader.BaseStream;
            var buffer = stream.InternalGetBuffer();
            var index = stream.InternalGetPosition();

            CompositeItem item = null;
            ByteBufferStream ms = null;
            try
            {
                // The composite's whole data area is the next length bytes at the stream's current
                // buffer position.
                ms = new ByteBufferStream(buffer, index, length, false, false);
                stream.InternalEmulateRead(length);

                item = new CompositeItem(ishType, id, ms, layout);
                // Ownership passes to the item here, and the finally block closes the slice only
                // if CompositeItem's constructor threw.
                ms = null;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }

            return item;
        }

        public override ListHeaderItem CreateItem(ListHeaderType ishType, int id, ListLayout layout, int length, ByteBufferStreamReader reader)
        {
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }

            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var listLength = reader.ReadUInt16();
            // The entry size must be nonzero and no larger than the layout's list entry size;
            // otherwise the data is rejected before anything else is read.
            if (listLength == 0 || listLength > layout.ListEntryLayout.Size)
            {
                throw new InvalidDataException();
            }

            var listCapacity = reader.ReadUInt16();
            // This UInt16 is read past without being used.
            reader.ReadUInt16();
            var listletCapacity = reader.ReadUInt16();
            var headerCapacity = reader.ReadUInt16();
            var headerCount = reader.ReadUInt16();
            var itemType = reader.ReadUInt16();
            var itemId = reader.ReadUInt16();
            var firstListletName = new IshItemName(itemType, itemId);

            int headerLength;
            // The nine UInt16 fields read so far make up 18 fixed bytes. The same 18 is used below
            // and matches ListHeaderItem's header size.
            headerLength = reader.ReadUInt16();

            var stream = reader.BaseStream;
            var buffer = stream.InternalGetBuffer();
            stream.InternalGetOriginAndLength(out var origin, out _);
            // Adding the stream's origin turns its relative Position into an absolute index into
            // the underlying buffer, which is where the header data area starts.
            var position = origin + stream.Position;

            var headerDataOffset = -1;
            var headerEntriesOffset = -1;

            // Read HeaderDataAreaStream
            if (headerLength > 0)
            {
                this.ValidateOffset(headerLength, stream);
                headerDataOffset = (int)position;
                position += stream.InternalEmulateRead(headerLength);
            }

            // Read header entries
            var headerEntriesLength = 0;
            if (headerCount > 0)
            {
                // Example: 3 header entries of 6 bytes each occupy 18 bytes directly after the
                // header data area.
                headerEntriesLength = headerCount * listLength;
                this.ValidateOffset(headerEntriesLength, stream);

                headerEntriesOffset = (int)position;
                stream.InternalEmulateRead(headerEntriesLength);
            }

            // Any unused remainder of the item is skipped, so the reader stops at the item's end.
            var usedLength = 18 + headerLength + headerEntriesLength;
            // Example: a length of 48 with 4 bytes of header data and three 6-byte entries uses 18
            // + 4 + 18 = 40 bytes, so 8 trailing bytes are skipped.
            if (length > usedLength)
            {
                stream.InternalEmulateRead(length - usedLength);
            }
            // An area that is not present keeps offset -1 and length 0 when its stream is built.
            return new ListHeaderItem(
              ishType,
              id,
              listCapacity,
              headerCapacity,
              listletCapacity,
              this.CreateBufferStream(buffer, headerDataOffset, headerLength),
              headerCount,
              this.CreateBufferStream(buffer, headerEntriesOffset, headerEntriesLength),
              listLength,
              firstListletName,
              layout);
        }

        public override ListListletItem CreateItem(ListListletType ishType, int id, ListLayout layout, int length, ByteBufferStreamReader reader)
        {
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }

            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var len = length;

            //// in v3 the listlet starts with a 2-byte listEntrySize followed by the next listlet identifier
            var listEntrySize = reader.ReadUInt16();
            var nextListType = reader.ReadUInt16();
            var nextListId = reader.ReadUInt16();
            var nextListlet = new IshItemName(nextListType, nextListId);

            len -= 6;  // minus sizeof(listEntrySize) + sizeof(nextListType) + sizeof(nextListId)

            var stream = reader.BaseStream;
            var buffer = stream.InternalGetBuffer();
            var index = stream.InternalGetPosition();

            ByteBufferStream bs = null;
            ListListletItem res = null;
            try
            {
                // The listlet's entries are the len bytes after the six header bytes; for example,
                // a length of 30 gives a 24-byte slice.
                bs = new ByteBufferStream(buffer, index, len, false, false);
                stream.InternalEmulateRead(len);

                // The v3 entry size is passed in the position where the v2 factory passes the
                // listlet capacity.
                res = new ListListletItem(ishType, id, listEntrySize, bs, nextListlet, layout);
                // Clearing bs hands ownership to the listlet item, so the finally block closes the
                // slice only if construction failed.
                bs = null;
            }
            finally
            {
                if (bs != null)
                {
                    bs.Close();
                }
            }

            return res;
        }
    }
}
