/*
 * Wraps a network stream so that outgoing TLS records are held in a memory buffer and sent in
 * batches, while reads pass straight through. Write inspects the first bytes of each record.
 * During the handshake, everything is held until the record carrying ServerHelloDone arrives, and
 * then all held bytes go out in one send. After the handshake, bytes are sent only on Flush or
 * Close. Close sends what remains, ignores errors from that send and closes the inner stream
 * unless asked to leave it open.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace SSLMangrComp.ConnectionLayer
{
    // ReSharper disable once InconsistentNaming
    sealed class OpenSslCompatibleNetworkStream : Stream
    {
        private readonly Stream _networkStream;
        /// <summary>
        /// Holds the bytes written since the last send; it is replaced by a new buffer with 4 KB
        /// initial capacity after each send and set to null on Close.
        /// </summary>
        private MemoryStream _writeBuffer;
        /// <summary>
        /// Set once a record shows that the handshake has ended; until then, Flush sends nothing.
        /// </summary>
        private bool _handshakeFinished;
        private bool _serverHelloDone;
        private readonly bool _leaveNetworkStreamOpen;
        private bool _isClosed;
        private readonly object _disposeLock = new object();

        /// <summary>
        /// create new open ssl compatible network stream
        /// </summary>
        /// <param name="networkStream">net stream</param>
        /// <param name="leaveStreamOpen">leave stream open</param>
        public OpenSslCompatibleNetworkStream(NetworkStream networkStream, bool leaveStreamOpen = false)
        {
            _networkStream = networkStream;
            _writeBuffer = GetInternalBuffer();
            _leaveNetworkStreamOpen = leaveStreamOpen;
        }

        private MemoryStream GetInternalBuffer()
        {
            return new MemoryStream(4*1024);
        }

        public override void Flush()
        {
            //Send all writes together, except for the "Hello Done" Packet
            if (_handshakeFinished)
                FlushInternal();
        }

        private void FlushInternal()
        {
            // Sends all held bytes, then swaps in a fresh buffer so the next batch starts empty.
            _writeBuffer.WriteTo(_networkStream);
            _writeBuffer.Close();
            _writeBuffer = GetInternalBuffer();
            _networkStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _networkStream.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _writeBuffer.Write(buffer, offset, count);
            if (_handshakeFinished) return;
            // The first byte is the TLS record content type, where 0x16 marks a handshake record.
            // Byte 5, just after the 5-byte record header, is the handshake message type, where
            // 0x0E is ServerHelloDone.
            if (buffer[0] == 0x16)
            {
                // The first handshake record after ServerHelloDone ends the handshake phase; that
                // record stays buffered until the next Flush or Close.
                if (_serverHelloDone)
                {
                    _handshakeFinished = true;
                    return;
                }
                if (buffer[5] == 0x0E)
                {
                    _serverHelloDone = true;
                    FlushInternal();
                }
                return;
            }
            
            // any record other than ChangeCipherSpec ends the handshake phase
            if (buffer[0] != 0x14)
                _handshakeFinished = true;
        }

        public override bool CanRead => _networkStream.CanRead;

        public override bool CanSeek => _networkStream.CanSeek;

        public override bool CanWrite => _networkStream.CanWrite;

        public override long Length => _networkStream.Length;

        public override long Position
        {
            get => _networkStream.Position;
            set => _networkStream.Position = value;
        }

        public override void Close()
        {
            lock (_disposeLock)
            {
                if (_isClosed) return;
                try
                {
                    FlushInternal();
                }
                catch (Exception)
                {
                    //Do nothing
                }
                finally
                {
                    // ReSharper disable once RedundantAssignment
                    _isClosed = true;
                    _writeBuffer.Close();
                    _writeBuffer = null;
                    if (!_leaveNetworkStreamOpen)
                        _networkStream.Close();
                }
            }
            base.Close();
        }
    }
}
