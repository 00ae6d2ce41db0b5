/*
 * Implements the partition logger interface with every write and close method empty, so packing
 * code can be given a logger that keeps no record. Since no state is held, calls may come in any
 * order or number, and WriteState is fixed at Closed.
 */
using BL.Compile.Core.Ish.Loggers;
using BL.Compile.Core.Utility;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Engine.Loggers
{
    internal class MemoryLogger : IPartitionLogger
    {
        #region IPartitionLogger 成员

        /// <summary>
        /// Nothing is held, so closing releases nothing and may be called repeatedly or never.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Bit-level arguments such as the bit index and mask are accepted and discarded, like
        /// every other argument.
        /// </summary>
        public void WriteBooleanField(string name, long offset, bool value, int bit, byte mask)
        {
        }

        public void WriteByteArrayField(string name, long offset, byte[] array)
        {
        }

        /// <summary>
        /// Both WriteCharField overloads drop their data: neither the single byte with its nibble
        /// flag nor the array slice is read.
        /// </summary>
        public void WriteCharField(string name, long offset, string encoding, char value, byte data, bool upperNibble)
        {
        }

        public void WriteCharField(string name, long offset, string encoding, char value, byte[] data, int index, int count)
        {
        }

        public void WriteEndArea()
        {
        }

        public void WriteEndHeader()
        {
        }

        public void WriteEndItem()
        {
        }

        public void WriteEndItemData()
        {
        }

        public void WriteEndListEntry()
        {
        }

        public void WriteEndPartition()
        {
        }

        public void WriteEndStructure()
        {
        }

        /// <summary>
        /// Integer values arrive boxed as object and are never unboxed or inspected, so any value
        /// type passes.
        /// </summary>
        public void WriteIntegerField(string name, long offset, object value)
        {
        }

        public void WriteIntegerField(string name, long offset, object value, int bitOffset, int bits, object mask)
        {
        }

        public void WriteIPAddressField(string name, long offset, string addressType, byte[] data, int index, int count)
        {
        }

        public void WriteItemReferenceField(string name, long offset, object type, object id)
        {
        }

        public void WritePaddingField(long offset, int size, byte padByte)
        {
        }

        /// <summary>
        /// Start and end calls for areas, headers, items, list entries, partitions and structures
        /// need no matching pairs here, since no nesting is tracked.
        /// </summary>
        public void WriteStartArea(string name, long offset)
        {
        }

        public void WriteStartHeader(long offset, int size)
        {
        }

        public void WriteStartItem(string name, long offset, int size)
        {
        }

        public void WriteStartItemData(long offset, int size)
        {
        }

        public void WriteStartListEntry(long offset)
        {
        }

        public void WriteStartPartition(string name, long offset, int id)
        {
        }

        public void WriteStartStructure(string name, long offset, int size, string type)
        {
        }

        /// <summary>
        /// The value never changes: it is Closed before any write, after writes and after Close.
        /// </summary>
        public WriteState WriteState => WriteState.Closed;

        public void WriteStringField(string name, long offset, int size, string encoding, char terminator, string value)
        {
        }

        public void WriteStringField(string name, long offset, int size, string encoding, string value)
        {
        }

        #endregion
    }
}
