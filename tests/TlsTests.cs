/*
 * Tests the TLS part's PSK and certificate handshakes against a server on the other end of an
 * in-memory duplex pipe. Each test makes a MemoryPipe pair, runs the server on a task over the
 * radio end and drives the client on the other end, then waits for the server task so its
 * exceptions fail the test. The PSK servers are built on BouncyCastle's TlsServerProtocol and echo
 * a reversed payload. The certificate tests instead run the part's own server and feed it
 * BouncyCastle or part clients, with keys and certificates from TestPki.
 */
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
using Org.BouncyCastle.OpenSsl;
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
        /// <summary>
        /// Key is built from i * 0x11 for i = 0..15, giving 00, 11, ... FF, the same 16 bytes as
        /// KeyHex, so the hex given to the part and the raw key held by the server match.
        /// </summary>
        private const string KeyHex = "00112233445566778899AABBCCDDEEFF";
        private static readonly byte[] Key = Enumerable.Range(0, 16).Select(i => (byte)(i * 0x11)).ToArray();

        [Fact]
        public void PskClientFindsItsKeyByTheServerHintAndExchangesData()
        {
            // clientHasStream false makes the client end return no stream, so the part has to work
            // over ReceiveData and SendData chunks.
            var (client, radio) = MemoryPipe.Pair(clientHasStream: false);
            // The server hints "key1", which is the identity the client holds.
            var server = Task.Run(() => EchoReversed(radio, "key1", framed: false));
            var tls = TransportLayerSecurityFactory.Create(client);
            tls.SetProtocolVersion(TlsProtocolVersion.TLSv12);
            tls.Initialize(new List<AuthenticationMaterials> { new AuthenticationMaterials(SecurityEndpointMode.CLIENT, "key1", KeyHex) });

            tls.Connect((int)SecurityCipherMode.SEC_MODE_PSK_AES128_CBC_SHA);
            tls.SendData(Encoding.ASCII.GetBytes("hello"), 5);
            var reply = new byte[5];
            // The server reverses the five payload bytes, so "hello" comes back as "olleh".
            tls.ReceiveData(reply, 5);

            Assert.Equal("olleh", Encoding.ASCII.GetString(reply));
            tls.Uninitialize();
            // Waiting rethrows any server-side failure into the test.
            server.Wait();
        }

        [Fact]
        public void PskClientWithoutTheHintedKeyFailsWithPskMissing()
        {
            var (client, radio) = MemoryPipe.Pair(clientHasStream: false);
            // The server hints "key2" while the client only holds "key1", so the client has no key
            // for the hint and Connect must throw PSK_MISSING.
            Task.Run(() => EchoReversed(radio, "key2", framed: false));
            var tls = TransportLayerSecurityFactory.Create(client);
            tls.Initialize(new List<AuthenticationMaterials> { new AuthenticationMaterials(SecurityEndpointMode.CLIENT, "key1", KeyHex) });

            var error = Assert.Throws<CommonCommunicationException>(() => tls.Connect((int)SecurityCipherMode.SEC_MODE_PSK_AES128_CBC_SHA));

            Assert.Equal((int)CommonCommunicationErrorCode.PSK_MISSING, error.ErrorCode);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void AstroTlsHandlerSendsAndReceivesLengthFramedPackets(int start)
        {
            // The radio end is always a stream, and here the client end also offers one.
            var (client, radio) = MemoryPipe.Pair(clientHasStream: true);
            var server = Task.Run(() => EchoReversed(radio, "astro", framed: true));
            // The handler is given the raw Key bytes, not the hex string.
            var handler = new TlsHandler(client, new BasicTlsPskIdentity("astro", Key), new TlsConnectClientFactory());

            handler.Connect();
            handler.SendData(Encoding.ASCII.GetBytes("hello"), 0, 5);
            var reply = new byte[10];
            // With start 3 the five reply bytes must land at reply[3..7] and leave the front of
            // the buffer alone; the returned length picks out exactly the payload.
            int length = handler.ReceiveData(reply, start, 5000);

            Assert.Equal("olleh", Encoding.ASCII.GetString(reply, start, length));
            handler.Uninitialize();
            server.Wait();
        }

        [Fact]
        public void CertificateServerAsksATls10ClientForItsCertificate()
        {
            string clientSubject = null;
            // The pfx holds OwnCert with its key, so the server presents OwnCert while the client
            // signs with the PN key.
            var pfx = Convert.FromBase64String(TestPki.Instance.Pfx(TestPki.Instance.OwnCert, TestPki.Instance.OwnKey.Private));

            // minVersion TLSv1 lets a TLS 1.0 client through, and the callback records the subject
            // of the certificate the client sent.
            HandshakeWithCertificateServer(pfx, TlsProtocolVersion.TLSv1, cert => clientSubject = cert.Subject,
                client => new Org.BouncyCastle.Crypto.Tls.TlsClientProtocol(client, new SecureRandom()).Connect(new PlainCertificateClient(ProtocolVersion.TLSv10)));

            Assert.Equal("CN=Test PN", clientSubject);
        }

        [Fact]
        public void CertificateServerTakesTheKeyEntryOfAPfxThatAlsoHoldsCaCertificates()
        {
            var pki = TestPki.Instance;
            // The extra names passed to Pfx add further entries, and the server must still pick
            // the entry that carries the private key.
            var pfx = Convert.FromBase64String(pki.Pfx(pki.OwnCert, pki.OwnKey.Private, "server", "ca", "root"));
            var plainClient = new PlainCertificateClient(ProtocolVersion.TLSv12);

            HandshakeWithCertificateServer(pfx, TlsProtocolVersion.TLSv12, null,
                client => new Org.BouncyCastle.Crypto.Tls.TlsClientProtocol(client, new SecureRandom()).Connect(plainClient));

            // The expected subject is the one a plain client sees, which shows the server used
            // OwnCert and not one of the other entries.
            Assert.Equal("CN=127.0.0.1", plainClient.ServerSubject);
        }

        [Fact]
        public void CertificateClientSignsWithAKeyInTraditionalRsaPemFormat()
        {
            var pki = TestPki.Instance;
            string clientSubject = null;
            var certPath = Path.GetTempFileName();
            var keyPath = Path.GetTempFileName();
            WritePem(certPath, pki.PnCert);
            // The client's certificate and key are read back from these PEM files by path, with an
            // empty third value.
            WritePem(keyPath, pki.PnKey.Private);

            HandshakeWithCertificateServer(Convert.FromBase64String(pki.Pfx(pki.OwnCert, pki.OwnKey.Private)), TlsProtocolVersion.TLSv12,
                cert => clientSubject = cert.Subject,
                client =>
                {
                    var tls = TransportLayerSecurityFactory.Create(client);
                    tls.SetProtocolVersion(TlsProtocolVersion.TLSv12);
                    tls.Initialize(new List<AuthenticationMaterials> { new AuthenticationMaterials(SecurityEndpointMode.CLIENT, AuthenticationType.CERTIFICATE, default(StreamType), certPath, keyPath, "") });
                    tls.Connect((int)SecurityCipherMode.SEC_MODE_CER_AES256_CBC_SHA);
                });

            // The temp PEM files are deleted only after the assertion passes.
            Assert.Equal("CN=Test PN", clientSubject);
            File.Delete(certPath);
            File.Delete(keyPath);
        }

        /// <summary>
        /// PemWriter chooses the PEM form from the object's type, so the same helper writes both
        /// the certificate and the private key.
        /// </summary>
        private static void WritePem(string path, object item)
        {
            using (var writer = new StreamWriter(path))
            {
                new PemWriter(writer).WriteObject(item);
            }
        }

        /// <summary>
        /// Runs the part's certificate server (versions from minVersion to TLS 1.2) on the given pfx
        /// over an in-memory pipe, and the client on the pipe's other end.
        /// </summary>
        private static void HandshakeWithCertificateServer(byte[] pfx, TlsProtocolVersion minVersion,
            Action<System.Security.Cryptography.X509Certificates.X509Certificate> validateClientCertificate, Action<MemoryPipe> runClient)
        {
            // The server end is always a stream, and here the client end is one too.
            var (client, radio) = MemoryPipe.Pair(clientHasStream: true);
            var pfxPath = Path.GetTempFileName();
            File.WriteAllBytes(pfxPath, pfx);
            var server = Task.Run(() =>
            {
                try
                {
                    var tls = TransportLayerSecurityFactory.Create(radio);
                    // The server accepts versions from minVersion up to TLS 1.2.
                    tls.SetProtocolVersion(minVersion, TlsProtocolVersion.TLSv12);
                    tls.Initialize(new List<AuthenticationMaterials> { new AuthenticationMaterials(SecurityEndpointMode.SERVER, AuthenticationType.CERTIFICATE, pfxPath, TestPki.Password) });
                    tls.Accept((int)SecurityCipherMode.SEC_MODE_CER_AES256_CBC_SHA, validateClientCertificate);
                }
                finally
                {
                    // Closing the radio's outgoing side when the server ends, or throws, makes the
                    // client's reads return 0 instead of blocking forever.
                    radio.ClosePort();
                }
            });

            try
            {
                // runClient gets the client end and performs the whole handshake on it.
                runClient(client);
            }
            finally
            {
                // Closing the client side lets a server still reading see end of stream.
                client.ClosePort();
                // Wait rethrows server exceptions, and the inner finally removes the pfx temp file
                // even then.
                try { server.Wait(); } finally { File.Delete(pfxPath); }
            }
        }

        /// <summary>A client of one TLS version that offers RSA key exchange and signs with the test PKI's PN key.</summary>
        private sealed class PlainCertificateClient : DefaultTlsClient, TlsAuthentication
        {
            private readonly ProtocolVersion _version;

            public PlainCertificateClient(ProtocolVersion version)
            {
                _version = version;
            }

            public string ServerSubject { get; private set; }

            /// <summary>
            /// MinimumVersion is set equal to ClientVersion, so the client accepts only its one
            /// version.
            /// </summary>
            public override ProtocolVersion ClientVersion => _version;

            public override ProtocolVersion MinimumVersion => _version;

            /// <summary>
            /// Only RSA key exchange with AES-128-CBC-SHA is offered.
            /// </summary>
            public override int[] GetCipherSuites() => new[] { CipherSuite.TLS_RSA_WITH_AES_128_CBC_SHA };

            public override TlsAuthentication GetAuthentication() => this;

            /// <summary>
            /// Records the subject of the first certificate in the server's chain for the test to
            /// assert on.
            /// </summary>
            public void NotifyServerCertificate(Certificate serverCertificate) => ServerSubject = serverCertificate.GetCertificateAt(0).Subject.ToString();

            /// <summary>
            /// TLS 1.2 needs an explicit SHA-256/RSA signature algorithm, while earlier versions
            /// pass null.
            /// </summary>
            public TlsCredentials GetClientCredentials(CertificateRequest certificateRequest) =>
                new DefaultTlsSignerCredentials(mContext, new Certificate(new[] { TestPki.Instance.PnCert.CertificateStructure }), TestPki.Instance.PnKey.Private,
                    TlsUtilities.IsTlsV12(mContext) ? new SignatureAndHashAlgorithm(HashAlgorithm.sha256, SignatureAlgorithm.rsa) : null);
        }

        /// <summary>
        /// The radio: accepts a TLS-PSK handshake with the given identity (also sent as the hint),
        /// reads five bytes (after a two-byte length when framed) and sends them back reversed.
        /// </summary>
        private static void EchoReversed(Stream stream, string identity, bool framed)
        {
            var protocol = new Org.BouncyCastle.Crypto.Tls.TlsServerProtocol(stream, new SecureRandom());
            protocol.Accept(new RadioPskServer(identity));
            // In framed mode the first two bytes are a length prefix that is echoed unchanged.
            var header = framed ? 2 : 0;
            var message = new byte[header + 5];
            // Stream reads can return fewer bytes than asked, so this loops until the header and
            // all five payload bytes are in.
            for (int read = 0; read < message.Length;)
            {
                read += protocol.Stream.Read(message, read, message.Length - read);
            }

            // Header bytes stay first and only the payload is reversed, e.g.
            // [0,5,'h','e','l','l','o'] becomes [0,5,'o','l','l','e','h'].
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
                // Offers PSK with both AES-128 and AES-256 CBC-SHA.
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

            /// <summary>
            /// The identity itself is sent as the hint, which is how the client picks its key.
            /// </summary>
            public byte[] GetHint() => _identity;

            /// <summary>
            /// Only a matching identity gets Key; any other identity gets null.
            /// </summary>
            public byte[] GetPsk(byte[] identity) => identity.SequenceEqual(_identity) ? Key : null;
        }

        /// <summary>
        /// One end of an in-memory duplex pipe: a Stream, and an ICommunicationPipe that offers
        /// that stream or (clientHasStream false) only its byte-chunk send and receive.
        /// </summary>
        private sealed class MemoryPipe : Stream, ICommunicationPipe
        {
            /// <summary>
            /// Chunks arrive on _in and are sent on _out; Pair crosses the two queues between the
            /// ends.
            /// </summary>
            private readonly BlockingCollection<byte[]> _in;
            private readonly BlockingCollection<byte[]> _out;
            private readonly bool _hasStream;
            /// <summary>
            /// _chunk and _offset hold the rest of the last received chunk between Read calls;
            /// _offset equal to _chunk.Length means it has all been consumed.
            /// </summary>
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
                // The client reads what the radio writes and the reverse, and the radio end always
                // offers its stream.
                return (new MemoryPipe(toClient, toRadio, clientHasStream), new MemoryPipe(toRadio, toClient, true));
            }

            public Stream GetStream() => _hasStream ? this : null;

            /// <summary>
            /// This reports only whether this end has closed its own outgoing side.
            /// </summary>
            public bool IsOpen => !_out.IsAddingCompleted;

            public int ReceiveTimeout { get; set; }

            public bool OpenPort(int timeout) => true;

            /// <summary>
            /// CompleteAdding ends the peer's reads once the chunks already queued have been
            /// drained.
            /// </summary>
            public void ClosePort() => _out.CompleteAdding();

            /// <summary>
            /// With an infinite timeout, TryTake fails only when the queue is completed and empty,
            /// so null here means the peer closed.
            /// </summary>
            public byte[] ReceiveData() => _in.TryTake(out var chunk, Timeout.Infinite) ? chunk : null;

            public int SendData(byte[] buffer, int offset, int count)
            {
                // The bytes are copied into a new array, so the caller may reuse its buffer at
                // once.
                _out.Add(buffer.Skip(offset).Take(count).ToArray());
                return count;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // A new chunk is fetched only after the current one is used up, so each Read
                // returns bytes from at most one chunk.
                if (_offset == _chunk.Length)
                {
                    // After the peer closes, the empty chunk makes Read return 0, which marks end
                    // of stream.
                    _chunk = ReceiveData() ?? new byte[0];
                    _offset = 0;
                }

                // For a 7-byte chunk and count 5, the first call returns 5 and the next call
                // returns the last 2.
                int length = Math.Min(count, _chunk.Length - _offset);
                Buffer.BlockCopy(_chunk, _offset, buffer, offset, length);
                _offset += length;
                return length;
            }

            public override void Write(byte[] buffer, int offset, int count) => SendData(buffer, offset, count);

            protected override void Dispose(bool disposing)
            {
                // Disposing closes the outgoing side so the peer sees end of stream.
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
