/*
 * Exercises the presence-notification component over loopback sockets: the TLS and plain TCP
 * listeners, the UDP connector, a full unreliable subscription, client certificate selection and
 * the certificate helpers. TestPki builds one RSA CA and two leaf certificates once per run and
 * turns them into base64 DER or base64 PKCS#12 strings, the forms the component's configuration
 * takes. PnTlsClient plays the server's side of a TLS callback with those keys. Notify builds the
 * binary notify each listener test sends, in a reliable form with a length prefix and an
 * unreliable form without. Listener tests register handlers before starting the listener and stop
 * it in a finally block, so a failed assertion does not leave a socket listening.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using SSLManagerError;
using SSLMangrComp;
using SSLMangrComp.ConnectionLayer;
using SSLMangrComp.Packets;
using Xunit;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;
using CertificateRequest = Org.BouncyCastle.Crypto.Tls.CertificateRequest;

namespace Tests
{
    /// <summary>Keys and certificates made for the tests: a CA, the component's own and the server's.</summary>
    internal sealed class TestPki
    {
        /// <summary>
        /// One shared instance, so the 2048-bit keys and certificates are generated once and every
        /// test sees the same CA.
        /// </summary>
        public static readonly TestPki Instance = new TestPki();
        public const string Password = "test-pass";
        private readonly SecureRandom _random = new SecureRandom();
        /// <summary>
        /// CaKey signs every certificate Issue makes unless a signer is passed; OwnKey belongs to
        /// the component's own listener certificate and PnKey to the server's.
        /// </summary>
        public readonly AsymmetricCipherKeyPair CaKey, OwnKey, PnKey;
        public readonly BcCertificate CaCert, OwnCert, PnCert;

        private TestPki()
        {
            // CaKey has to exist before the first Issue call, because Issue's default signer is
            // CaKey.Private; the CA certificate is then issued by its own key and so is
            // self-signed.
            CaKey = NewKey(); OwnKey = NewKey(); PnKey = NewKey();
            CaCert = Issue("CN=Test CA", CaKey.Public, DateTime.UtcNow.AddDays(365));
            // The component's certificate names the loopback address its listener runs on in these
            // tests.
            OwnCert = Issue("CN=127.0.0.1", OwnKey.Public, DateTime.UtcNow.AddDays(365));
            PnCert = Issue("CN=Test PN", PnKey.Public, DateTime.UtcNow.AddDays(365));
        }

        public AsymmetricCipherKeyPair NewKey()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(_random, 2048));
            return generator.GenerateKeyPair();
        }

        /// <summary>A certificate issued in the CA's name, signed by the CA's key unless another is given.</summary>
        public BcCertificate Issue(string subject, AsymmetricKeyParameter key, DateTime notAfter, AsymmetricKeyParameter signer = null)
        {
            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            // The current tick count serves as the serial number.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            // The issuer name is always the CA's, even when another key signs; a certificate
            // signed by a fresh key therefore names the CA as issuer but fails its signature
            // check, which is how the rogue certificate test is built.
            generator.SetIssuerDN(new X509Name("CN=Test CA"));
            generator.SetSubjectDN(new X509Name(subject));
            // Validity starts 400 days back, so a certificate whose notAfter is two days ago still
            // has a sensible range and is simply expired.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-400));
            generator.SetNotAfter(notAfter);
            generator.SetPublicKey(key);
            return generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", signer ?? CaKey.Private, _random));
        }

        /// <summary>A pfx of the key and its certificate under keyAlias, after the CA certificate under each of caAliases.</summary>
        public string Pfx(BcCertificate cert, AsymmetricKeyParameter key, string keyAlias = "key", params string[] caAliases)
        {
            var store = new Pkcs12StoreBuilder().Build();
            // Each alias adds one more entry holding the CA certificate; with none, the store
            // holds only the key entry.
            foreach (var alias in caAliases)
            {
                store.SetCertificateEntry(alias, new X509CertificateEntry(CaCert));
            }
            // The key's chain holds only the leaf certificate, not the CA.
            store.SetKeyEntry(keyAlias, new AsymmetricKeyEntry(key), new[] { new X509CertificateEntry(cert) });
            using (var ms = new MemoryStream())
            {
                // Saved under the shared Password, which OwnTlsConfiguration and the loader test
                // pass back as the passphrase.
                store.Save(ms, Password.ToCharArray(), _random);
                // Returned as base64, the form SecureServerConfiguration.ClientCertificate takes.
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }

    /// <summary>The presence-notification server's side when it calls back the component's TLS listener.</summary>
    internal sealed class PnTlsClient : DefaultTlsClient, TlsAuthentication
    {
        /// <summary>
        /// The chain this client presents: one certificate, without the CA.
        /// </summary>
        private readonly Certificate _chain;
        private readonly AsymmetricKeyParameter _key;

        public PnTlsClient(BcCertificate cert, AsymmetricKeyParameter key)
        {
            _chain = new Certificate(new[] { cert.CertificateStructure });
            _key = key;
        }

        /// <summary>
        /// Returns itself, so the two TlsAuthentication methods below answer the handshake.
        /// </summary>
        public override TlsAuthentication GetAuthentication() => this;

        /// <summary>
        /// Accepts the listener's certificate without checking it, so the tests turn only on
        /// whether the listener accepts this client's certificate.
        /// </summary>
        public void NotifyServerCertificate(Certificate serverCertificate) { }

        /// <summary>
        /// Answers the listener's certificate request with the given certificate and key, signing
        /// with SHA-256 and RSA; mContext is the TLS context held by the base client.
        /// </summary>
        public TlsCredentials GetClientCredentials(CertificateRequest certificateRequest) =>
            new DefaultTlsSignerCredentials(mContext, _chain, _key, new SignatureAndHashAlgorithm(HashAlgorithm.sha256, SignatureAlgorithm.rsa));
    }

    public class SslManagerTests
    {
        private static readonly TestPki Pki = TestPki.Instance;

        /// <summary>A notify message: subscription accepted, event, device ID, radio IP and presence.</summary>
        private static byte[] Notify(ushort dialogId, string radioIp, bool reliable)
        {
            // The body starts with a type byte, 4 for reliable and 2 for unreliable, then the
            // dialog ID as two bytes in the platform's byte order, then three fixed bytes.
            var body = new MemoryStream();
            body.WriteByte((byte)(reliable ? 4 : 2));
            body.Write(BitConverter.GetBytes(dialogId), 0, 2);
            body.Write(new byte[] { 3, 1, 2 }, 0, 3);
            // Each TLV is a type byte, a one-byte length in bytes and the value as UTF-16LE text;
            // for example "1001" encodes to 8 bytes, giving 10, 8 and then those 8 bytes.
            foreach (var tlv in new[] { (2, "1"), (10, "1001"), (13, radioIp), (14, "1") })
            {
                var value = Encoding.Unicode.GetBytes(tlv.Item2);
                body.WriteByte((byte)tlv.Item1);
                body.WriteByte((byte)value.Length);
                body.Write(value, 0, value.Length);
            }
            return reliable ? BitConverter.GetBytes((ushort)body.Length).Concat(body.ToArray()).ToArray() : body.ToArray();
        }

        /// <summary>
        /// The listener's TLS configuration: the CA certificate as base64 DER, against which client
        /// certificates are checked, and its own certificate and key as a base64 PKCS#12 with its
        /// passphrase.
        /// </summary>
        private static SecureServerConfiguration OwnTlsConfiguration() => new SecureServerConfiguration
        {
            CACertificate = Convert.ToBase64String(Pki.CaCert.GetEncoded()),
            ClientCertificate = Pki.Pfx(Pki.OwnCert, Pki.OwnKey.Private),
            ClientKeyPassphrase = TestPki.Password
        };

        /// <summary>Calls the component's TLS listener as the server would, and sends it a notify.</summary>
        private static void NotifyOverTls(int port, BcCertificate cert, AsymmetricKeyParameter key)
        {
            // Connects over plain TCP first, then runs the TLS handshake as the client over that
            // stream.
            using (var client = new TcpClient("127.0.0.1", port))
            {
                var tls = new TlsClientProtocol(client.GetStream(), new SecureRandom());
                tls.Connect(new PnTlsClient(cert, key));
                var notify = Notify(7, "127.0.0.5", true);
                tls.Stream.Write(notify, 0, notify.Length);
                // Closing can throw IOException once the listener has closed its side; that is
                // ignored because the notify has already been written.
                try { tls.Close(); } catch (IOException) { }
            }
        }

        [Fact]
        public void TheListenerTakesTheServersNotificationOverTls()
        {
            var listener = new TLSServerListener();
            PacketBase received = null;
            var done = new ManualResetEventSlim();
            // The handler may run on another thread; the event lets the test wait for it instead
            // of sleeping.
            listener.RegisterIncomingPacketHandler(packet => { received = packet; done.Set(); });
            listener.StartListner(IPAddress.Loopback, OwnTlsConfiguration(), SubscriptionType.Secure);
            try
            {
                // getPortNumber gives the port the listener bound, which the test needs because no
                // port is passed to StartListner.
                NotifyOverTls(listener.getPortNumber(), Pki.PnCert, Pki.PnKey.Private);
                // Ten seconds bounds the wait, so a lost notify fails the test instead of hanging
                // it.
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                // Shut down in finally so a failed wait does not leave the listener running for
                // later tests.
                listener.ShutdownServer();
            }

            // The raw packet is parsed after the listener is down; dialog 7, the presence and the
            // radio IP all come from Notify.
            PresenceNotification presence = new PresenceInfo().SendPresenceNotification(received);
            Assert.Equal(7, received.DialogID);
            Assert.Equal(PresenceState.Present, presence.PresenceState);
            Assert.Equal(RequestEvent.Presence, presence.EventValue);
            Assert.Equal("127.0.0.5", presence.IPAddr);
        }

        [Fact]
        public void TheNativeListenerTakesAPlainNotificationInReliableMode()
        {
            var listener = new NativeTlsServerListener();
            PacketBase received = null;
            var done = new ManualResetEventSlim();
            listener.RegisterIncomingPacketHandler(packet => { received = packet; done.Set(); });
            // No TLS configuration is passed in Reliable mode, so the notify arrives over plain
            // TCP with its length prefix.
            listener.StartListner(IPAddress.Loopback, null, SubscriptionType.Reliable);
            try
            {
                using (var client = new TcpClient("127.0.0.1", listener.getPortNumber()))
                {
                    var notify = Notify(7, "127.0.0.5", true);
                    client.GetStream().Write(notify, 0, notify.Length);
                    // The wait sits inside the using block so the client stays connected until the
                    // packet has arrived.
                    Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                }
            }
            finally
            {
                listener.ShutdownServer();
            }

            Assert.Equal(7, received.DialogID);
        }

        [Fact]
        public void TheListenerRefusesAServerCertificateTheCaDidNotSign()
        {
            // Same public key and the CA's issuer name, but signed by a freshly generated key, so
            // only the signature check can refuse it.
            var rogue = Pki.Issue("CN=Rogue PN", Pki.PnKey.Public, DateTime.UtcNow.AddDays(30), Pki.NewKey().Private);
            var listener = new TLSServerListener();
            ErrorReport? error = null;
            bool notified = false;
            // The packet handler only records that it was called, which must not happen.
            listener.RegisterIncomingPacketHandler(packet => notified = true);
            listener.RegisterIncomingErrorHandler(report => error = report);
            listener.StartListner(IPAddress.Loopback, OwnTlsConfiguration(), SubscriptionType.Secure);
            try
            {
                // The handshake fails on the client side with an IOException once the listener
                // refuses the certificate.
                Assert.ThrowsAny<IOException>(() => NotifyOverTls(listener.getPortNumber(), rogue, Pki.PnKey.Private));
                // The error report can come after the client has seen the failure, so the test
                // waits up to ten seconds for the error handler to set it.
                SpinWait.SpinUntil(() => error != null, TimeSpan.FromSeconds(10));
            }
            finally
            {
                listener.ShutdownServer();
            }

            Assert.False(notified);
            Assert.Equal(SSLManagerErrorCode.IsNotMutuallyAuthenticated, error?.ErrorID);
        }

        [Fact]
        public void ShutdownEndsWhileAClientIsConnectedButSilent()
        {
            var listener = new TLSServerListener();
            listener.StartListner(IPAddress.Loopback, OwnTlsConfiguration(), SubscriptionType.Secure);
            // A client connects but never starts a handshake or sends data.
            using (new TcpClient("127.0.0.1", listener.getPortNumber()))
            {
                // Half a second lets the listener accept the connection and start waiting on it
                // before shutdown.
                Thread.Sleep(500);
                // Shutdown runs on a pool thread so a blocked ShutdownServer fails the five-second
                // wait instead of hanging the test run.
                Assert.True(Task.Run(() => listener.ShutdownServer()).Wait(TimeSpan.FromSeconds(5)));
            }
        }

        [Fact]
        public void TheClientKeepsItsCertificateWhenTheFirstIssuerDoesNotMatch()
        {
            var own = new X509Certificate2(Pki.OwnCert.GetEncoded());
            // TLSClientWatcher is created by name from the assembly that holds LinkManagerWatcher,
            // and its callback is invoked by reflection.
            var watcher = Activator.CreateInstance(typeof(LinkManagerWatcher).Assembly.GetType("SSLMangrComp.ConnectionLayer.TLSClientWatcher"));

            // Arguments follow LocalCertificateSelectionCallback: sender, target host, local
            // certificates, remote certificate and acceptable issuers; the first issuer does not
            // match and the second is the certificate's own, so the selection must look past the
            // first issuer.
            object chosen = watcher.GetType().GetMethod("ClientCertificateSelectionCallback").Invoke(watcher,
                new object[] { null, "127.0.0.1", new X509CertificateCollection { own }, null, new[] { "CN=Other CA", own.Issuer } });

            // The very same certificate object must come back, not an equal one.
            Assert.Same(own, chosen);
            Assert.Contains("Test CA", own.Issuer);
        }

        [Fact]
        public void TheUdpListenerTakesEveryNotification()
        {
            int port;
            // Binding to port 0 gets a free port from the system; the probe is closed again so the
            // connector can bind that port.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            var connector = new UDPCConnector();
            var dialogs = new System.Collections.Concurrent.ConcurrentQueue<int>();
            connector.RegisterIncomingPacketHandler(packet => dialogs.Enqueue(packet.DialogID));
            connector.SetTimeOutVal(10);
            connector.StartListner(port);
            try
            {
                using (var pn = new UdpClient())
                {
                    // Two unreliable notifies, without length prefix, with dialog IDs 1 and 2.
                    foreach (ushort dialog in new ushort[] { 1, 2 })
                    {
                        var notify = Notify(dialog, "127.0.0.5", false);
                        pn.Send(notify, notify.Length, "127.0.0.1", port);
                    }
                }
                // Waits at most five seconds for both; the check below also requires that they
                // were handled in sending order.
                SpinWait.SpinUntil(() => dialogs.Count == 2, TimeSpan.FromSeconds(5));
            }
            finally
            {
                connector.ShutdownServer();
            }

            Assert.Equal(new[] { 1, 2 }, dialogs.ToArray());
        }

        [Fact]
        public async Task SubscriptionGivesThePresenceTheServerNotifies()
        {
            // A UDP socket on a free loopback port plays the presence-notification server.
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // The server task takes the first datagram, answers with a notify carrying the
                // dialog ID from bytes 1 and 2 of the subscription, and returns the subscription's
                // first byte.
                var pn = Task.Run(() =>
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] subscription = server.Receive(ref from);
                    var notify = Notify(BitConverter.ToUInt16(subscription, 1), "127.0.0.5", false);
                    server.Send(notify, notify.Length, from);
                    return subscription[0];
                });

                // The subscription goes to the server's port; success is reported as 1, with the
                // radio IP taken from the notify and error category 0.
                int result = new SSLMngrCompFromPatriarch().SubscribeConnection("127.0.0.1", (uint)((IPEndPoint)server.Client.LocalEndPoint).Port,
                    "", (int)SubscriptionType.Unreliable, (int)EntitiesTypes.DeviceID, "1001", "10", null, null, null,
                    out string radioIp, out uint errorCategory);

                // WhenAny against a five-second delay turns a server task that never gets a
                // subscription into a failure rather than a hang.
                Assert.Same(pn, await Task.WhenAny(pn, Task.Delay(TimeSpan.FromSeconds(5))));
                Assert.Equal(1, await pn); // an unreliable subscription
                Assert.Equal(1, result);
                Assert.Equal("127.0.0.5", radioIp);
                Assert.Equal(0u, errorCategory);
            }
        }

        [Fact]
        public void CertificateValidationGivesTheDaysLeft()
        {
            // Ten days and twelve hours of validity left are reported as 10, so the part day is
            // not counted.
            var cert = Pki.Issue("CN=Radio", Pki.PnKey.Public, DateTime.UtcNow.AddDays(10).AddHours(12));

            Assert.Equal(10, new SSLMngrCompFromPatriarch().GetCertificateValidation(Convert.ToBase64String(cert.GetEncoded()), null, null, null, false));
        }

        [Fact]
        public void CertificateValidationOfUnreadableDataGivesTheInvalidValue()
        {
            // Base64 that does not read as a certificate gives -50000 instead of an exception.
            Assert.Equal(-50000, new SSLMngrCompFromPatriarch().GetCertificateValidation("bm90IGEgY2VydGlmaWNhdGU=", null, null, null, false));
        }

        [Fact]
        public void APfxThatAlsoHoldsTheCaCertificateGivesItsKeyAndCertificate()
        {
            // Alias "client" for the key entry and "root" for an extra CA certificate entry, so
            // the loader has to pick the key entry out of two.
            byte[] pfx = Convert.FromBase64String(Pki.Pfx(Pki.OwnCert, Pki.OwnKey.Private, "client", "root"));

            CertificateLoader.LoadPfxCertificate(pfx, CertificateLoader.ToPasswordFinder(TestPki.Password), out var cert, out var key);

            Assert.Equal(Pki.OwnKey.Private, key);
            // The first certificate of the loaded chain is the client's own.
            Assert.Equal(Pki.OwnCert.CertificateStructure, cert.GetCertificateAt(0));
        }

        [Fact]
        public void ARemoteCertificateForAnotherNameIsRefused()
        {
            // A name mismatch alone is enough to refuse, with no chain given.
            Assert.False(CertificateValidator.ValidateRemoteCertificate(
                new X509Certificate2(Pki.PnCert.GetEncoded()), null, SslPolicyErrors.RemoteCertificateNameMismatch));
        }

        [Fact]
        public void ARemoteCertificateWithChainErrorsIsRefused()
        {
            var cert = new X509Certificate2(Pki.PnCert.GetEncoded());
            var chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            // Revocation is not checked, so building makes no network lookup; the test requires
            // that the chain does not build, so the validator gets a chain with errors.
            Assert.False(chain.Build(cert));

            Assert.False(CertificateValidator.ValidateRemoteCertificate(cert, chain, SslPolicyErrors.RemoteCertificateChainErrors));
        }

        [Fact]
        public void AnExpiredRemoteCertificateIsRefused()
        {
            // Expired two days ago; validity started 400 days back.
            var expired = Pki.Issue("CN=Old PN", Pki.PnKey.Public, DateTime.UtcNow.AddDays(-2));

            // With no policy errors reported, the validator itself checks the dates and throws
            // instead of returning false.
            var ex = Assert.Throws<SSLManagerException>(() => CertificateValidator.ValidateRemoteCertificate(
                new X509Certificate2(expired.GetEncoded()), null, SslPolicyErrors.None));
            Assert.Equal((int)SSLManagerErrorCode.PN_CERTIFICATE_EXPIRED, ex.ErrorCode);
        }
    }
}
