/*
 * Loads server certificates, private keys and Diffie-Hellman parameters from files or byte arrays,
 * in BouncyCastle form or as .NET X509Certificate2 objects. Path and byte-array overloads wrap the
 * data in a stream and pass it to one of two private readers: one for a single certificate, which
 * tries DER and then PEM, and one for PKCS#12 stores, which returns a certificate together with
 * its key. The X509Certificate2 overloads take the first certificate of the resulting chain. The
 * PFX overload also attaches an RSA private key.
 */
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;

namespace SSLMangrComp
{
    public static class CertificateLoader
    {
        #region Public Methods

        public static X509Certificate2 LoadCertificate(string certificateFilePath)
        {
            // The file is opened read-only with FileShare.Read, so other readers can keep it open
            // at the same time.
            using (var certificateStream = File.Open(certificateFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var certificate = LoadCertificate(certificateStream);
                // Only the first certificate of the chain is converted; the private reader always
                // builds a chain of exactly one certificate.
                return new X509Certificate2(DotNetUtilities.ToX509Certificate(certificate.GetCertificateAt(0)));
            }
        }

        public static X509Certificate2 LoadCertificate(byte[] rawCertificateData)
        {
            var certificate = LoadBcCertificate(rawCertificateData);
            return new X509Certificate2(DotNetUtilities.ToX509Certificate(certificate.GetCertificateAt(0)));
        }

        public static X509Certificate2 LoadPfxCertificate(string certificateFilePath, string certificatePassword)
        {
            var certificate = File.ReadAllBytes(certificateFilePath);
            return LoadPfxCertificate(certificate, certificatePassword);
        }

        public static X509Certificate2 LoadPfxCertificate(byte[] rawCertificateData, string certificatePassword)
        {
            LoadPfxCertificate(rawCertificateData, new PasswordHandler(certificatePassword), out var serverCert, out var privateKey);

            X509Certificate2 cerificate = new X509Certificate2(DotNetUtilities.ToX509Certificate(serverCert.GetCertificateAt(0)));

            // The conversion goes through RsaPrivateCrtKeyParameters, so the key found in the
            // store must be an RSA CRT key.
            RSA test = DotNetUtilities.ToRSA(privateKey as RsaPrivateCrtKeyParameters);

            if (test is RSACryptoServiceProvider rsacsp)
            {
                // With PersistKeyInCsp set to false, the imported key is not left in the machine's
                // key container once the provider is disposed.
                rsacsp.PersistKeyInCsp = false;
            }
            cerificate.PrivateKey = test;
            return cerificate;
        }

        public static IPasswordFinder ToPasswordFinder(string password)
        {
            return new PasswordHandler(password);
        }

        public static DHParameters LoadDhParams(byte[] rawBytes)
        {
            using (var memoryStream = new MemoryStream(rawBytes))
            {
                var pemReader = new Org.BouncyCastle.Utilities.IO.Pem.PemReader(new StreamReader(memoryStream));
                // Only the first PEM block is read. Its content is parsed as a PKCS#3 DHParameter
                // sequence, and only the prime P and the generator G are kept.
                var dh = new DHParameter(Asn1Sequence.GetInstance(pemReader.ReadPemObject().Content));
                return new DHParameters(dh.P, dh.G);
            }
        }

        public static Certificate LoadBcCertificate(byte[] certBytes)
        {
            using (var ms = new MemoryStream(certBytes))
            {
                return LoadCertificate(ms);
            }
        }

        public static void LoadPfxCertificate(byte[] certBytes, IPasswordFinder password, out Certificate serverCertificate, out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            using (var ms = new MemoryStream(certBytes))
            {
                LoadPfxCertificate(ms, password, out serverCertificate, out asymmetricKeyParameter);
            }
        }

        /// <summary>
        /// The password is read once as a char array and used to open the whole PKCS#12 store.
        /// </summary>
        private static void LoadPfxCertificate(Stream certFileStream, IPasswordFinder password, out Certificate serverCertificate, out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            char[] pf = password.GetPassword();
            Pkcs12Store store = new Pkcs12Store(certFileStream, pf);

            var enumerator = store.Aliases.GetEnumerator();
            string alias = null;
            // The loop stops at the first alias that holds a private key. If no alias does, alias
            // ends as the last alias enumerated, or stays null for an empty store.
            while (enumerator.MoveNext())
            {
                alias = enumerator.Current as string;
                if (store.IsKeyEntry(alias))
                    break;
            }
            // Only the leaf certificate of that alias goes into the TLS Certificate, not the rest
            // of its chain.
            serverCertificate = new Certificate(new X509CertificateStructure[] { store.GetCertificate(alias).Certificate.CertificateStructure });

            //get private key
            asymmetricKeyParameter = store.GetKey(alias).Key;
        }

        /// <summary>
        /// The certificate and the private key come from two separate files. The password is used
        /// only for the key file, which must be PEM.
        /// </summary>
        public static void LoadCertificate(string certFile, IPasswordFinder password, string privateKeyFile, out Certificate serverCertificate, out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            using (var certificateFile = File.Open(certFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                serverCertificate = LoadCertificate(certificateFile);
            }

            using (var privateKey = File.Open(privateKeyFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                asymmetricKeyParameter = LoadPrivateKey(privateKey, password);
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static Certificate LoadCertificate(Stream stream)
        {
            // DER decoding is tried first. Any exception it throws is swallowed so that the same
            // bytes can be read again as PEM.
            try
            {
                var seq = Asn1Sequence.GetInstance(new Asn1InputStream(stream).ReadObject());
                var cert = X509CertificateStructure.GetInstance(seq);
                return new Certificate(new[] { cert });
            }
            catch (Exception)
            {
                // ignored
            }

            // Rewinding requires a seekable stream; the file and memory streams passed in by the
            // callers are seekable.
            stream.Position = 0;

            var pemReader = new PemReader(new StreamReader(stream));
            var x = pemReader.ReadObject() as Org.BouncyCastle.X509.X509Certificate;

            return new Certificate(new[] { x.CertificateStructure });
        }

        private static AsymmetricKeyParameter LoadPrivateKey(Stream stream, IPasswordFinder password)
        {
            var pemReader = new PemReader(new StreamReader(stream), password);
            var key = pemReader.ReadObject();
            // A PEM key can come back either as a key pair, in which case its private half is
            // taken, or as a bare key parameter.
            return (key as AsymmetricCipherKeyPair)?.Private ?? key as AsymmetricKeyParameter;
        }

        #endregion Private Methods
    }
}
