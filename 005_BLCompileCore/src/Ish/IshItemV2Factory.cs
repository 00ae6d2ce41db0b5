/*
 * Builds items from the older v2 partition layout, with one overload for each item kind. Each
 * overload is called with the reader positioned at the item's data and with length giving the
 * number of data bytes. Each one reads its fixed fields through the reader and then wraps the
 * remaining bytes as ByteBufferStream slices over the reader's underlying buffer, located from the
 * buffer and the current position. It then moves the stream past those bytes with
 * InternalEmulateRead, so the next item starts where this one ends.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Linq;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Core.ISHBasic;
    using BL.Compile.Interface;

    internal class IshItemV2Factory : IshItemFactory
    {
        public override CompositeItem CreateItem(CompositeType ishType, int id, CompositeLayout layout, int length, ByteBufferStreamReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // The slice starts at the stream's current position in its buffer and spans length
            // bytes.
            var stream = reader.BaseStream;
            var buffer = stream.InternalGetBuffer();
            var index = stream.InternalGetPosition();

            ByteBufferStream ms = null;
            CompositeItem res = null;
            try
            {
                ms = new ByteBufferStream(buffer, index, length, false, false);
                // Skipping the bytes keeps the reader aligned on the next item, even though the
                // bytes were never read through it.
                stream.InternalEmulateRead(length);

                res = new CompositeItem(ishType, id, ms, layout);
                // Ownership passes to the CompositeItem here. Clearing ms stops the finally block
                // from closing a stream the item now holds, while an exception thrown earlier
                // leaves ms set so the stream is closed.
                ms = null;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }

            return res;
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

            // The fixed fields take twelve bytes: an Int16 that is discarded and the five UInt16
            // values read below.
            const int HeaderSize = 12;

            var ramaining = length;
            var headerLength = 0;

            // The first two bytes are skipped without being used.
            reader.ReadInt16();
            var listLength = reader.ReadUInt16();
            var listCapacity = reader.ReadUInt16();
            var listletCapacity = reader.ReadUInt16();
            var headerCapacity = layout.HeaderCapacity;
            var headerCount = 0;
            var itemType = reader.ReadUInt16();
            var itemId = reader.ReadUInt16();
            var firstListletName = new IshItemName(itemType, itemId);

            // In v2 the size of the header data area comes from the layout, not from the item
            // bytes, and the header capacity likewise comes from the layout.
            headerLength = layout.HeaderDataAreaSize;

            var stream = reader.BaseStream;
            var buffer = stream.InternalGetBuffer();
            stream.InternalGetOriginAndLength(out var origin, out _);
            // The origin plus the stream's relative Position gives an absolute index into the
            // underlying buffer, which is where the header data area begins.
            var position = origin + stream.Position;

            var headerDataOffset = -1;
            var headerEntriesOffset = -1;

            // Read HeaderDataAreaStream
            if (headerLength > 0)
            {
                this.ValidateOffset(headerLength, stream);
                headerDataOffset = (int)position;
                // position advances by the count that InternalEmulateRead reports, ready for the
                // header entries that would follow.
                position += stream.InternalEmulateRead(headerLength);
            }

            //// Read header entries. No header entires insde packages in v2.
            var headerEntriesLength = 0;
            if (headerCount > 0)
            {
                headerEntriesLength = headerCount * listLength;
                this.ValidateOffset(headerEntriesLength, stream);

                headerEntriesOffset = (int)position;
                stream.InternalEmulateRead(headerEntriesLength);
            }

            // Are there something else?
            var leftovers = ramaining - HeaderSize - headerLength - headerEntriesLength;
            // Example: a length of 40 with a 20-byte header data area leaves 40 - 12 - 20 - 0 = 8
            // bytes, which are skipped so the reader stops at the item's end.
            if (leftovers > 0)
            {
                stream.InternalEmulateRead(leftovers);
            }

            // An offset left at -1 means the matching area was not located. In v2 the header data
            // area is passed with its layout length and the entries area with length zero.
            return new ListHeaderItem(
              ishType,
              id,
              listCapacity,
              (ushort)headerCapacity,
              listletCapacity,
              this.CreateBufferStream(buffer, headerDataOffset, headerLength),
              (ushort)headerCount,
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

            // A v2 listlet begins with the next listlet's type and id and then its capacity, six
            // bytes in all; the rest of the item is entry data.
            var nextListType = reader.ReadUInt16();
            var nextListId = reader.ReadUInt16();
            var nextListlet = new IshItemName(nextListType, nextListId);
            var listletCapacity = reader.ReadUInt16();
            len -= 6;  // minus sizeof(nextListType) + sizeof(nextListId) + sizeof(listletCapacity)

            var stream = reader.BaseStream;
            var buffer = stream.InternalGetBuffer();
            var index = stream.InternalGetPosition();

            ByteBufferStream bs = null;
            ListListletItem res = null;
            try
            {
                // Example: a length of 30 leaves a 24-byte slice of entry data that starts right
                // after the six header bytes.
                bs = new ByteBufferStream(buffer, index, len, false, false);
                stream.InternalEmulateRead(len);

                res = new ListListletItem(ishType, id, listletCapacity, bs, nextListlet, layout);
                // Clearing bs after the ListListletItem takes the stream means the finally block
                // closes it only if that constructor threw.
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
