using System;
namespace SSLMangrComp.ConnectionLayer
{
    /// <summary>
    /// Circular byte buffer. sp is the read position and ep the write position. sp == ep means
    /// empty, so at most maxlen - 1 bytes are held.
    /// </summary>
    class MessageBuffer
    {

        #region private member variables
        int maxlen;
        int sp = 0;
        int ep = 0;
        protected byte[] buff;
        #endregion

        #region Indexer
        /// <summary>
        /// Index i counts from the read position and wraps. For example, with maxlen 8 and sp 6, i
        /// = 3 reads buff[1].
        /// </summary>
        byte this[int i]
        {
            get
            {
                lock (buff)
                { /* range check */
                    if (i >= Length)
                        throw new System.ApplicationException("Attempt to reach out outside of the buffer");
                    /* increase by start pos */
                    if (i + sp < maxlen)
                        return buff[i + sp];
                    else
                        return buff[i + sp - maxlen];
                }
            }
        }
        #endregion

        public MessageBuffer(int maxlen)
        {
            this.maxlen = maxlen;
            this.buff = new byte[maxlen];
        }

        #region Methods
        /// <summary>
        /// Adds an new data section (part of the whole message)
        /// to the buffer.
        /// </summary>
        /// <param name="msgPart">Part of message</param>
        /// <param name="length">Length of this message part</param>
        public void Add(byte[] msgPart, int length)
        {
            // Null, empty or over-long parts are ignored without an exception.
            if (msgPart == null || msgPart.Length < length || length < 1)
                return;
            lock (buff)
            {
                // One slot always stays free so a full buffer never looks empty. For example,
                // maxlen 8 holding 3 bytes accepts at most 4 more.
                if (maxlen - 1 - Length < length)
                    throw new System.ApplicationException("Message won't fit in buffer.");
                // copy message part to end of buffer
                System.Array.Copy(msgPart, 0, buff, ep, (maxlen - ep > length) ? length : (maxlen - ep));
                // copy rest of the message part to the beginning of the buffer
                if ((maxlen - ep) < length)
                {
                    // Wrapped write example: with maxlen 8, ep 6 and length 4, two bytes land at
                    // 6-7, two at 0-1, and ep becomes 2.
                    System.Array.Copy(msgPart, (maxlen - ep), buff, 0, length - (maxlen - ep));
                }
                // update end-pointer
                ep = (ep + length) % maxlen;
            }
        }
        /// <summary>
        /// Adds an new data section (part of the whole message)
        /// to the buffer.
        /// </summary>
        /// <param name="msgPart">Part of message</param>
        public void Add(byte[] msgPart)
        {
            this.Add(msgPart, msgPart.Length);
        }
        /// <summary>
        /// Returns the length of the content inside the buffer.
        /// </summary>
        /// <returns>buffer length</returns>
        int Length
        {
            get
            {
                lock (buff)
                {
                    // Wrapped content example: maxlen 8, sp 6 and ep 2 give 2 + 2 = 4 bytes.
                    if (ep < sp)
                        return ep + (maxlen - sp);
                    else
                        return ep - sp;
                }
            }
        }

        /// <summary>
        /// Just look at <num> data elements from buffer,
        /// don't increase pointer
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        byte[] Peek(int size)
        {
            // Returns null when fewer than size bytes are held, and never moves sp.
            byte[] dataOut = null;
            lock (buff)
            {
                if (size > Length)
                    return null;
                dataOut = new byte[size];

                System.Array.Copy(buff, sp, dataOut, 0, ((sp + size) > maxlen) ? maxlen - sp : size);
                if ((sp + size) > maxlen)
                {
                    int rest = size - (maxlen - sp);
                    System.Array.Copy(buff, 0, dataOut, maxlen - sp, rest);
                }
            }

            return dataOut;
        }

        /// <summary>
        /// Returns the first <num> data elements from buffer,
        /// increase pointer for <num> elements
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        byte[] Get(int size)
        {
            // Unlike Peek, a short buffer throws here instead of returning null.
            lock (buff)
            {
                if (size > Length)
                    throw new ApplicationException("not enough data in the buffer");
                byte[] resBuff = new byte[size];
                System.Array.Copy(buff, sp, resBuff, 0, ((sp + size) > maxlen) ? maxlen - sp : size);
                if ((sp + size) > maxlen)
                {
                    int rest = size - (maxlen - sp);
                    System.Array.Copy(buff, 0, resBuff, maxlen - sp, rest);

                    this.sp = rest;
                }
                else
                {
                    // sp + size == maxlen lands here, and the modulo turns sp back to 0.
                    sp += size;
                    sp %= maxlen;
                }

                return resBuff;
            }
        }

        /// <summary>
        /// A frame starts with a two-byte length in BitConverter host byte order that excludes
        /// itself. The whole frame, prefix included, is returned and consumed.
        /// </summary>
        public byte[] GetReliableNotifyMessage()
        {
            lock (buff)
            {
                // Until at least 6 bytes and then the full frame have arrived, null is returned
                // and nothing is consumed. The nested locks in Length, Peek and Get re-enter the
                // same monitor.
                if (Length < 6) return null;

                ushort messageSize = BitConverter.ToUInt16(Peek(2), 0);

                if (Length < messageSize + 2) return null;

                return Get(messageSize + 2);
            }
        }
        #endregion
    }
}
