/*
 * Presents an ICommunicationPipe as a non-seekable Stream so the TLS protocol classes can read and
 * write over it. Each ReceiveData call yields one whole message, which Read holds and hands out
 * across as many calls as the caller's count needs; Write passes bytes straight to SendData, so
 * Flush has nothing to do.
 */
using System;
using System.IO;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication.TLS
{
    internal class CommunicationPipeAdapter : Stream
    {
        private readonly ICommunicationPipe _pipe;
        /// <summary>
        /// Last message taken from the pipe; _readDataLen counts how many of its bytes Read has
        /// already returned.
        /// </summary>
        private byte[] _readBuffer;
        private int _readDataLen;

        public CommunicationPipeAdapter(ICommunicationPipe pipe)
        {
            _pipe = pipe;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // A new message is fetched only once the current one is fully consumed. Example: a
            // 10-byte message read with count 4 returns 4, 4, then 2 bytes, and the fourth call
            // fetches again.
            if (_readBuffer == null || _readBuffer.Length == 0 || _readDataLen >= _readBuffer.Length)
            {
                _readBuffer = _pipe.ReceiveData();
                _readDataLen = 0;

                // A null message is reported as end of stream; an empty message also returns 0
                // below, and the next call fetches again.
                if (_readBuffer == null)
                {
                    return 0;
                }
            }

            var readingLen = Math.Min(_readBuffer.Length - _readDataLen, count);
            Buffer.BlockCopy(_readBuffer, _readDataLen, buffer, offset, readingLen);
            _readDataLen += readingLen;
            return readingLen;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _pipe.SendData(buffer, offset, count);
        }

        public override void Flush()
        {
        }

        public override bool CanRead
        {
            get { return _pipe != null && _pipe.IsOpen; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return _pipe != null && _pipe.IsOpen; }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotImplementedException();
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        public override long Length
        {
            get { throw new NotImplementedException(); }
        }

        public override long Position
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }
}
