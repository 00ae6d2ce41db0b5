/*
 * Serializes an IshItemCollection into one byte stream per partition, and parses such streams back
 * into a collection. Each item is stored as a six-byte header followed by its raw data. The header
 * holds type, ID and data length, two bytes each, with the high byte first. Packing first totals
 * each partition's size so every ByteBufferStream is created with room for all its items, then
 * appends items in the collection's enumeration order. Unpacking reads items from each stream's
 * current position to its end. The two-byte buffer field is reused by every read and write, so one
 * instance must not serve concurrent calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

using Pritatro.Common.Communication.CommonUtil;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Core.Ish;
using IshItem = Pritatro.Common.Communication.CommonUtil.IshItem;

namespace BL.Compile.Service
{
    /// <summary>
    /// Conversion for codeplug format
    /// </summary>
    public class CodeplugFormatConverter
    {
        /// <summary>
        /// Bytes per item header: type, ID and data length at two bytes each; GetPartitionSizes
        /// adds this to every item's data length.
        /// </summary>
        private const int IshItemHeaderSize = 6;

        /// <summary>
        /// Scratch area shared by both Convert methods and ReadUInt16FromStream; each use
        /// overwrites what the previous one left.
        /// </summary>
        private readonly byte[] buffer;

        /// <summary>
        /// Codeplug the format converter.
        /// </summary>
        public CodeplugFormatConverter()
        {
            this.buffer = new byte[2];
        }

        /// <summary>
        /// Converts the specified collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>byte streams per partition</returns>
        /// <exception cref="System.ArgumentNullException">collection</exception>
        internal Dictionary<PartitionType, ByteBufferStream> Convert(IshItemCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Totals are computed up front so each partition's stream starts with its full
            // capacity; e.g. items of 10 and 4 bytes in one partition give (6 + 10) + (6 + 4) = 26
            // bytes.
            Dictionary<int, int> partitionSizes = this.GetPartitionSizes(collection);
            Dictionary<PartitionType, ByteBufferStream> codeplug = new Dictionary<PartitionType, ByteBufferStream>();
            ByteBufferStream bufferStream = null;
            // Set to true only after an item is fully written, so the finally block can tell
            // success from an exception thrown partway through the item.
            bool addNext = false;
            // Streams that have received an item, closed together if a later item fails; a stream
            // is listed once for every item written to it.
            List<ByteBufferStream> disposeList = new List<ByteBufferStream>();
            foreach (KeyValuePair<IshHeader, IshItem> pair in collection)
            {
                try
                {
                    addNext = false;
                    // The first item of a partition creates its stream; later items append to it,
                    // so items keep their enumeration order within each partition.
                    if (!codeplug.TryGetValue((PartitionType)pair.Key.PartitionNumber, out bufferStream))
                    {
                        bufferStream = new ByteBufferStream(
                            partitionSizes[pair.Key.PartitionNumber]);
                        codeplug.Add((PartitionType)pair.Key.PartitionNumber, bufferStream);
                    }

                    // The type is stored high byte first, e.g. 0x0102 is written as 0x01 then
                    // 0x02.
                    this.buffer[0] = (byte)(pair.Key.IshType >> 8);
                    this.buffer[1] = (byte)(pair.Key.IshType);
                    bufferStream.Write(this.buffer, 0, 2);

                    // Rebuilt from the bytes just written so the debug log shows exactly what was
                    // stored.
                    int type = (this.buffer[0] << 8) + this.buffer[1];

                    this.buffer[0] = (byte)(pair.Key.IshID >> 8);
                    this.buffer[1] = (byte)(pair.Key.IshID);
                    bufferStream.Write(this.buffer, 0, 2);

                    int id = (this.buffer[0] << 8) + this.buffer[1];

                    // The length is cast to ushort, so only its low 16 bits are stored; a length
                    // of 300 is written as 0x01, 0x2C.
                    this.buffer[0] = (byte)((ushort)pair.Value.Data.Length >> 8);
                    this.buffer[1] = (byte)((ushort)pair.Value.Data.Length);
                    bufferStream.Write(this.buffer, 0, 2);

                    int bytes = (this.buffer[0] << 8) + this.buffer[1];

                    Loger.Debug("Collection->Image => ", 
                        string.Format(CultureInfo.InvariantCulture, 
                          "Part: {0}, Type: {1}, ID: {2}, Size: {3}",
                          pair.Key.PartitionNumber,
                          type,
                          id,
                          bytes));

                    bufferStream.Write(pair.Value.Data, 0, pair.Value.Data.Length);
                    addNext = true;
                }
                finally
                {
                    // After a failed item, the current stream and every stream already filled are
                    // closed before the exception leaves the method.
                    if (addNext)
                    {
                        // Add to the list which codeplug will be disposed at the end
                        disposeList.Add(bufferStream);
                    }
                    else
                    {
                        bufferStream.Close();
                        foreach (ByteBufferStream item in disposeList)
                        {
                            item.Close();
                        }
                    }
                }
            }
            // Reached only when every item was written; the caller gets the streams still open.
            return codeplug;
        }

        /// <summary>
        /// Converts the specified table.
        /// </summary>
        /// <param name="codeplug">The codeplug.</param>
        /// <param name="IsBigEndian">is softwaretool in big endian workspace or not</param>
        /// <returns>ishcollection</returns>
        /// <exception cref="System.ArgumentNullException">table</exception>
        internal IshItemCollection Convert(Dictionary<int, MemoryStream> codeplug, bool IsBigEndian = false)
        {
            if (codeplug == null)
                throw new ArgumentNullException("codeplug", "table");

            IshItemCollection collection = new IshItemCollection();
            byte partitionNumber = 0;
            foreach (var keyStream in codeplug)
            {
                // The key is narrowed to a byte, so only keys 0 to 255 keep their value in the
                // item headers.
                partitionNumber = (byte)keyStream.Key;
                // Parsing begins at each stream's current position, which is not reset first, and
                // leaves the stream at its end.
                while (keyStream.Value.Position < keyStream.Value.Length)
                {
                    try
                    {
                        // Fields are read in the order the other Convert writes them: type, ID,
                        // then data length.
                        ushort ishType = ReadUInt16FromStream(keyStream.Value, IsBigEndian);
                        ushort ishId = ReadUInt16FromStream(keyStream.Value, IsBigEndian);
                        ushort ishSize = ReadUInt16FromStream(keyStream.Value, IsBigEndian);

                        Loger.Debug("Image->Collection =>", 
                            string.Format(CultureInfo.InvariantCulture, "Type: {0}, ID: {1}, Size: {2}", 
                                ishType, ishId, ishSize));

                        // A size of zero gives an empty data array, and the read below consumes
                        // nothing.
                        var data = new byte[ishSize];
                        // A short final item is reported as the end of the stream.
                        if (keyStream.Value.Read(data, 0, data.Length) != data.Length)
                            throw new IOException("End of stream reached");

                        // Every item parsed from one stream gets that stream's partition number.
                        IshHeader header = new IshHeader(
                            partitionNumber,
                            ishType,
                            ishId);

                        IshItem item = new IshItem(data);

                        collection.Add(header, item);
                    }
                    catch (IOException exc)
                    {
                        // The message is traced and the exception rethrown unchanged, so one bad
                        // item aborts the whole conversion.
                        Trace.WriteLine("Codeplug convert error : " + exc.Message);
                        throw;
                    }
                }

                // A stream whose position was set beyond its length skips the loop and is rejected
                // here.
                if (keyStream.Value.Position != keyStream.Value.Length)
                {
                    throw new IOException("Invalid image");
                }
            }

            return collection;
        }

        /// <summary>
        /// Reads the UInt16 from stream, you can specify if the endian
        /// of you table is big endian or not.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="isBigEndian">if set to <c>true</c> [is big endian].</param>
        /// <returns>unsigned short data</returns>
        /// <exception cref="System.IO.IOException">End of stream reached</exception>
        private ushort ReadUInt16FromStream(MemoryStream stream, bool isBigEndian = false)
        {
            // Fewer than two remaining bytes means the item header is truncated.
            if (stream.Read(this.buffer, 0, 2) != 2)
                throw new IOException("End of stream reached");

            // BitConverter follows the host byte order. On a little-endian host, reversing makes
            // the first stream byte the high byte, so 0x01, 0x02 reads as 0x0102; without reversal
            // it reads as 0x0201.
            if (isBigEndian == true)
                Array.Reverse(this.buffer, 0, 2);

            return BitConverter.ToUInt16(this.buffer, 0);
        }

        /// <summary>
        /// Gets the partition sizes.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>the sum of size for all partitions</returns>
        private Dictionary<int, int> GetPartitionSizes(IshItemCollection collection)
        {
            Dictionary<int, int> sizes = new Dictionary<int, int>();
            foreach (KeyValuePair<IshHeader, IshItem> pair in collection)
            {
                int size;
                // For a partition already present, TryGetValue has loaded its running total into
                // size, and this item's header and data lengths are added to it.
                if (!sizes.TryGetValue(pair.Key.PartitionNumber, out size))
                {
                    sizes.Add(pair.Key.PartitionNumber, IshItemHeaderSize + pair.Value.Data.Length);
                }
                else
                {
                    size += (IshItemHeaderSize + pair.Value.Data.Length);
                    sizes[pair.Key.PartitionNumber] = size;
                }
            }

            return sizes;
        }
    }
}
