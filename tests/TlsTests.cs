using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CommonCommunicationError;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.TLS;
using Pritatro.Common.Communication.TLS.TlsPskForAstro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TLS-PSK handshakes of the TLS part over an in-memory pipe, whose other end is a radio's
    /// TLS-PSK server.
    /// </summary>
    public class TlsTests
    {
        private const string KeyHex = "00112233445566778899AABBCCDDEEFF";
        private static readonly byte[] Key = Enumerable.Range(0, 16).Select(i => (byte)(i * 0x11)).ToArray();

        [Fact]
        public void PskClientFindsItsKeyByTheServerHintAndExchangesData()
        {
            var (client, radio) = MemoryPipe.Pair(clientHasStream: false);
            var server = Task.Run(() => EchoReversed(radio, "key1", framed: false));
            var tls = TransportLayerSecurityFactory.Create(client);
            tls.SetProtocolVersion(TlsProtocolVersion.TLSv12);
            tls.Initialize(new List<AuthenticationMaterials> { new AuthenticationMaterials(SecurityEndpointMode.CLIENT, "key1", KeyHex) });

            tls.Connect((int)SecurityCipherMode.SEC_MODE_PSK_AES128_CBC_SHA);
            tls.SendData(Encoding.ASCII.GetBytes("hello"), 5);
            var reply = new byte[5];
            tls.ReceiveData(reply, 5);

            Assert.Equal("olleh", Encoding.ASCII.GetString(reply));
            tls.Uninitialize();
            server.Wait();
        }

        [Fact]
        public void PskClientWithoutTheHintedKeyFailsWithPskMissing()
        {
            var (client, radio) = MemoryPipe.Pair(clientHasStream: false);
            Task.Run(() => EchoReversed(radio, "key2", framed: false));
            var tls = TransportLayerSecurityFactory.Create(client);
            tls.Initialize(new List<AuthenticationMaterials> { new AuthenticationMaterials(SecurityEndpointMode.CLIENT, "key1", KeyHex) });

            var error = Assert.Throws<CommonCommunicationException>(() => tls.Connect((int)SecurityCipherMode.SEC_MODE_PSK_AES128_CBC_SHA));

            Assert.Equal((int)CommonCommunicationErrorCode.PSK_MISSING, error.ErrorCode);
        }

        [Fact]
        public void AstroTlsHandlerSendsAndReceivesLengthFramedPackets()
        {
            var (client, radio) = MemoryPipe.Pair(clientHasStream: true);
            var server = Task.Run(() => EchoReversed(radio, "astro", framed: true));
            var handler = new TlsHandler(client, new BasicTlsPskIdentity("astro", Key), new TlsConnectClientFactory());

            handler.Connect();
            handler.SendData(Encoding.ASCII.GetBytes("hello"), 0, 5);
            var reply = new byte[10];
            int length = handler.ReceiveData(reply, 0, 5000);

            Assert.Equal("olleh", Encoding.ASCII.GetString(reply, 0, length));
            handler.Uninitialize();
            server.Wait();
        }

        /// <summary>
        /// The radio: accepts a TLS-PSK handshake with the given identity (also sent as the hint),
        /// reads five bytes (after a two-byte length when framed) and sends them back reversed.
        /// </summary>
        private static void EchoReversed(Stream stream, string identity, bool framed)
        {
            var protocol = new Org.BouncyCastle.Crypto.Tls.TlsServerProtocol(stream, new SecureRandom());
            protocol.Accept(new RadioPskServer(identity));
            var header = framed ? 2 : 0;
            var message = new byte[header + 5];
            for (int read = 0; read < message.Length;)
            {
                read += protocol.Stream.Read(message, read, message.Length - read);
            }

            var reply = message.Take(header).Concat(message.Skip(header).Reverse()).ToArray();
            protocol.Stream.Write(reply, 0, reply.Length);
            protocol.Close();
        }

        private sealed class RadioPskServer : PskTlsServer
        {
            public RadioPskServer(string identity) : base(new KeyStore(Encoding.UTF8.GetBytes(identity)))
            {
            }

            protected override int[] GetCipherSuites()
            {
                return new[] { CipherSuite.TLS_PSK_WITH_AES_128_CBC_SHA, CipherSuite.TLS_PSK_WITH_AES_256_CBC_SHA };
            }
        }

        private sealed class KeyStore : TlsPskIdentityManager
        {
            private readonly byte[] _identity;

            public KeyStore(byte[] identity)
            {
                _identity = identity;
            }

            public byte[] GetHint() => _identity;

            public byte[] GetPsk(byte[] identity) => identity.SequenceEqual(_identity) ? Key : null;
        }

        /// <summary>
        /// One end of an in-memory duplex pipe: a Stream, and an ICommunicationPipe that offers
        /// that stream or (clientHasStream false) only its byte-chunk send and receive.
        /// </summary>
        private sealed class MemoryPipe : Stream, ICommunicationPipe
        {
            private readonly BlockingCollection<byte[]> _in;
            private readonly BlockingCollection<byte[]> _out;
            private readonly bool _hasStream;
            private byte[] _chunk = new byte[0];
            private int _offset;

            private MemoryPipe(BlockingCollection<byte[]> input, BlockingCollection<byte[]> output, bool hasStream)
            {
                _in = input;
                _out = output;
                _hasStream = hasStream;
            }

            public static (MemoryPipe client, MemoryPipe radio) Pair(bool clientHasStream)
            {
                var toRadio = new BlockingCollection<byte[]>();
                var toClient = new BlockingCollection<byte[]>();
                return (new MemoryPipe(toClient, toRadio, clientHasStream), new MemoryPipe(toRadio, toClient, true));
            }

            public Stream GetStream() => _hasStream ? this : null;

            public bool IsOpen => !_out.IsAddingCompleted;

            public int ReceiveTimeout { get; set; }

            public bool OpenPort(int timeout) => true;

            public void ClosePort() => _out.CompleteAdding();

            public byte[] ReceiveData() => _in.TryTake(out var chunk, Timeout.Infinite) ? chunk : null;

            public int SendData(byte[] buffer, int offset, int count)
            {
                _out.Add(buffer.Skip(offset).Take(count).ToArray());
                return count;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                if (_offset == _chunk.Length)
                {
                    _chunk = ReceiveData() ?? new byte[0];
                    _offset = 0;
                }

                int length = Math.Min(count, _chunk.Length - _offset);
                Buffer.BlockCopy(_chunk, _offset, buffer, offset, length);
                _offset += length;
                return length;
            }

            public override void Write(byte[] buffer, int offset, int count) => SendData(buffer, offset, count);

            protected override void Dispose(bool disposing)
            {
                ClosePort();
                base.Dispose(disposing);
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
