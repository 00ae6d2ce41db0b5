namespace BL.Compile.Core.Ish
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A memory stream that lets the ISH readers share its buffer: items read from a partition
    /// image are streams over slices of the image's own buffer, found through the Internal*
    /// methods (buffer index = origin + position).
    /// </summary>
    public class ByteBufferStream : MemoryStream
    {
        /// <summary>
        /// The caller's buffer for the fixed-size forms; null for the growing forms, whose buffer
        /// GetBuffer gives.
        /// </summary>
        private readonly byte[] fixedBuffer;

        private readonly int origin;

        public ByteBufferStream()
        {
        }

        public ByteBufferStream(int capacity)
            : base(capacity)
        {
        }

        public ByteBufferStream(byte[] buffer)
            : this(buffer, true)
        {
        }

        public ByteBufferStream(byte[] buffer, bool writable)
            : base(buffer, writable)
        {
            this.fixedBuffer = buffer;
        }

        public ByteBufferStream(byte[] buffer, int index, int count, bool writable, bool publiclyVisible)
            : base(buffer, index, count, writable, publiclyVisible)
        {
            this.fixedBuffer = buffer;
            this.origin = index;
        }

        public byte[] InternalGetBuffer()
        {
            return this.fixedBuffer ?? this.GetBuffer();
        }

        /// <summary>
        /// The position as an index into InternalGetBuffer.
        /// </summary>
        public int InternalGetPosition()
        {
            return this.origin + (int)this.Position;
        }

        /// <summary>
        /// Where the stream starts in the buffer, and where its data ends.
        /// </summary>
        public void InternalGetOriginAndLength(out int origin, out int length)
        {
            origin = this.origin;
            length = this.origin + (int)this.Length;
        }

        /// <summary>
        /// Skips up to count bytes as a read would and returns how many were skipped.
        /// </summary>
        public int InternalEmulateRead(int count)
        {
            var left = this.Length - this.Position;
            var skipped = (int)Math.Max(0, Math.Min(count, left));
            this.Position += skipped;
            return skipped;
        }
    }

    /// <summary>
    /// Reads numbers from a ByteBufferStream in either byte order. The stream stays open when the
    /// reader is closed: its owner (a partition or an item) closes it.
    /// </summary>
    public class ByteBufferStreamReader : BinaryReader
    {
        public ByteBufferStreamReader(ByteBufferStream stream, bool isBigEndian)
            : base(stream, Encoding.UTF8, true)
        {
            this.BigEndian = isBigEndian;
        }

        public bool BigEndian { get; set; }

        public new ByteBufferStream BaseStream
        {
            get { return (ByteBufferStream)base.BaseStream; }
        }

        public override short ReadInt16()
        {
            return (short)this.ReadUnsigned(2);
        }

        public override ushort ReadUInt16()
        {
            return (ushort)this.ReadUnsigned(2);
        }

        public override int ReadInt32()
        {
            return (int)this.ReadUnsigned(4);
        }

        public override uint ReadUInt32()
        {
            return (uint)this.ReadUnsigned(4);
        }

        public override long ReadInt64()
        {
            return (long)this.ReadUnsigned(8);
        }

        public override ulong ReadUInt64()
        {
            return this.ReadUnsigned(8);
        }

        /// <summary>
        /// A signed number stored in count bytes (the low bytes of the value, as the writer's
        /// Write(value, size) stores it), sign-extended.
        /// </summary>
        public int ReadInt32(int count)
        {
            return (int)SignExtend(this.ReadUnsigned(count), count);
        }

        /// <summary>
        /// The first count bytes of a 4-byte word; the bytes not stored read as zero below them,
        /// so a 3-byte field masked at bits 8-31 comes back in place.
        /// </summary>
        public uint ReadUInt32(int count)
        {
            return (uint)(this.ReadUnsigned(count) << ((4 - count) * 8));
        }

        public long ReadInt64(int count)
        {
            return SignExtend(this.ReadUnsigned(count), count);
        }

        public ulong ReadUInt64(int count)
        {
            return this.ReadUnsigned(count);
        }

        private static long SignExtend(ulong value, int count)
        {
            var shift = 64 - (count * 8);
            return ((long)(value << shift)) >> shift;
        }

        private ulong ReadUnsigned(int count)
        {
            if (count < 1 || count > 8)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }

            var bytes = this.ReadBytes(count);
            if (bytes.Length != count)
            {
                throw new EndOfStreamException();
            }

            ulong value = 0;
            for (var i = 0; i < count; i++)
            {
                var b = this.BigEndian ? bytes[i] : bytes[count - 1 - i];
                value = (value << 8) | b;
            }

            return value;
        }
    }

    /// <summary>
    /// Writes numbers to a ByteBufferStream in either byte order; the stream stays open when the
    /// writer is closed.
    /// </summary>
    public class ByteBufferStreamWriter : BinaryWriter
    {
        public ByteBufferStreamWriter(ByteBufferStream stream, bool isBigEndian)
            : base(stream, Encoding.UTF8, true)
        {
            this.IsBigEndian = isBigEndian;
        }

        public bool IsBigEndian { get; set; }

        public new ByteBufferStream BaseStream
        {
            get { return (ByteBufferStream)base.BaseStream; }
        }

        public override void Write(short value)
        {
            this.WriteUnsigned((ushort)value, 2);
        }

        public override void Write(ushort value)
        {
            this.WriteUnsigned(value, 2);
        }

        public override void Write(int value)
        {
            this.WriteUnsigned((uint)value, 4);
        }

        public override void Write(uint value)
        {
            this.WriteUnsigned(value, 4);
        }

        public override void Write(long value)
        {
            this.WriteUnsigned((ulong)value, 8);
        }

        public override void Write(ulong value)
        {
            this.WriteUnsigned(value, 8);
        }

        /// <summary>
        /// Writes the low size bytes of value, e.g. a 24-bit number in 3 bytes.
        /// </summary>
        public void Write(int value, int size)
        {
            this.WriteUnsigned((uint)value, size);
        }

        public void Write(uint value, int size)
        {
            this.WriteUnsigned(value, size);
        }

        public void Write(long value, int size)
        {
            this.WriteUnsigned((ulong)value, size);
        }

        public void Write(ulong value, int size)
        {
            this.WriteUnsigned(value, size);
        }

        private void WriteUnsigned(ulong value, int size)
        {
            if (size < 1 || size > 8)
            {
                throw new ArgumentOutOfRangeException(nameof(size));
            }

            var bytes = new byte[size];
            for (var i = 0; i < size; i++)
            {
                var b = (byte)(value >> (8 * i));
                bytes[this.IsBigEndian ? size - 1 - i : i] = b;
            }

            this.OutStream.Write(bytes, 0, size);
        }
    }
}
