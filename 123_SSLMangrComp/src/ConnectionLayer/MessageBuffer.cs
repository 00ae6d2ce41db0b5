using System;

namespace SSLMangrComp.ConnectionLayer
{
    /// <summary>
    /// Message buffer.
    /// </summary>
    class MessageBuffer
    {
        /// <summary>
        /// Maximum buffer length
        /// </summary>
        private readonly int _maxlen;

        /// <summary>
        /// Buffer start pos
        /// </summary>
        private int _sp;

        /// <summary>
        /// Buffer end pos
        /// </summary>
        private int _ep;

        /// <summary>
        /// buffer
        /// </summary>
        protected readonly byte[] Buff;

        /// <summary>
        /// creates new message buffer
        /// </summary>
        /// <param name="maxlen">maximum length</param>
        public MessageBuffer(int maxlen)
        {
            // This is a circular byte queue. _sp is the read index and _ep the write index, and
            // equal indexes mean empty. One slot always stays free, so capacity is maxlen - 1.
            _sp = 0;
            _ep = 0;
            _maxlen = maxlen;
            Buff = new byte[maxlen];
        }

        /// <summary>
        /// adds data to buffer
        /// </summary>
        /// <param name="msgPart">data</param>
        /// <param name="length">length</param>
        public void Add(byte[] msgPart, int length)
        {
            // Null input, a length below 1 or a length beyond the array is ignored without error.
            if (null == msgPart || msgPart.Length < length || length < 1)
                return;
            lock (Buff)
            {
                // At most _maxlen - 1 bytes are stored so a full buffer never looks empty; e.g.
                // maxlen 2048 holds 2047.
                if (_maxlen - 1 - Length < length)
                    throw new ApplicationException("Message won't fit in buffer.");
                // The first copy fills up to the array end and the second wraps the rest to index
                // 0. Example: maxlen 2048, _ep 2040, length 20 gives 8 bytes at the end, 12 at the
                // start, and _ep becomes 12.
                Array.Copy(msgPart, 0, Buff, _ep, ((_maxlen - _ep) > length) ? length : (_maxlen - _ep));
                if (_maxlen - _ep < length)
                    Array.Copy(msgPart, _maxlen - _ep, Buff, 0, length - (_maxlen - _ep));
                _ep = (_ep + length) % _maxlen;
            }
        }

        /// <summary>
        /// adds data to buffer
        /// </summary>
        /// <param name="msgPart">data</param>
        public void Add(byte[] msgPart)
        {
            Add(msgPart, msgPart.Length);
        }

        /// <summary>
        /// buffer length
        /// </summary>
        private int Length
        {
            get
            {
                lock (Buff)
                {
                    // Example of a wrapped length: _sp 2000, _ep 100, maxlen 2048 gives 100 + 48 =
                    // 148.
                    return _ep < _sp ? _ep + (_maxlen - _sp) : _ep - _sp;
                }
            }
        }

        /// <summary>
        /// i counts from the front of the queue, not from the array start.
        /// </summary>
        private byte this[int i]
        {
            get
            {
                lock (Buff)
                {
                    if (i >= Length)
                        throw new ApplicationException("Attempt to reach out outside of the buffer");
                    return i + _sp < _maxlen ? Buff[i + _sp] : Buff[i + _sp - _maxlen];
                }
            }
        }

        /// <summary>
        /// Peeks data at front of queue by specified length
        /// </summary>
        /// <param name="size">length</param>
        /// <returns>data</returns>
        private byte[] Peek(int size)
        {
            byte[] data;
            lock (Buff)
            {
                // Peek returns null when data is short, while Get throws.
                if (size > Length)
                    return null;
                data = new byte[size];

                Array.Copy(Buff, _sp, data, 0, (_sp + size > _maxlen) ? _maxlen - _sp : size);
                if (_sp + size > _maxlen)
                {
                    int size2 = size - (_maxlen - _sp);
                    Array.Copy(Buff, 0, data, _maxlen - _sp, size2);
                }
            }
            return data;
        }

        /// <summary>
        /// Pops data of specified length from the queue
        /// </summary>
        /// <param name="size">length</param>
        /// <returns>popped data</returns>
        private byte[] Get(int size)
        {
            lock (Buff)
            {
                if (size > Length)
                    throw new ApplicationException("not enough data in the buffer");
                byte[] data = new byte[size];
                Array.Copy(Buff, _sp, data, 0, (_sp + size > _maxlen) ? _maxlen - _sp : size);
                if (_sp + size > _maxlen)
                {
                    var size2 = size - (_maxlen - _sp);

                    Array.Copy(Buff, 0, data, _maxlen - _sp, size2);
                    // After a wrapped read, the new start is the number of bytes taken from the
                    // array head.
                    _sp = size2;
                }
                else
                {
                    _sp += size;
                    _sp %= _maxlen;
                }
                return data;
            }
        }

        /// <summary>
        /// Pop one message from the front of queue
        /// </summary>
        /// <returns>notify eMessage with lengths</returns>
        public byte[] GetReliableNotifyMessage()
        {
            // Monitor locks are reentrant, so the nested Length, Peek and Get calls take this lock
            // again without blocking, and all see one consistent state.
            lock (Buff)
            {
                if (Length < 6)
                    return null; // less than minimum message size of 6 bytes
                var bytes = Peek(2); // peek at lengths
                // A message is a 2-byte length prefix in machine byte order followed by that many
                // bytes. The prefix does not count itself.
                var length = BitConverter.ToUInt16(bytes, 0);

                // Example: a prefix of 10 needs 12 buffered bytes. The returned array still
                // includes the prefix.
                if (Length < length + 2)
                    return null; // haven't got entire message yet
                return Get(length + 2); // strip complete eMessage off front of queue
            }
        }

    }
}
