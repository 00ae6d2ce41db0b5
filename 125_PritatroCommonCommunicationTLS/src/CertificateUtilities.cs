using System.Collections;
using System.IO;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// Turns PFX or PEM files into the BouncyCastle certificate and private key used as TLS
    /// credentials.
    /// </summary>
    internal static class CertificateUtilities
    {
        /// <summary>
        /// Loads Pfx certificate from specified file.
        /// </summary>
        /// <param name="filePath">path to file with certificate in pfx format</param>
        /// <param name="password">password used to encrypt private key stored in certificate</param>
        /// <param name="serverCertificate">certificate stored in pfx file</param>
        /// <param name="asymmetricKeyParameter">private key asserted with given certificate</param>
        public static void LoadPfxCertificateFile(string filePath, IPasswordFinder password, out Certificate serverCertificate,
            out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            // The file is opened read-only and is closed even when parsing throws. A missing file
            // throws before any output is assigned.
            using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                LoadPfxCertificate(fileStream, password, out serverCertificate, out asymmetricKeyParameter);
            }
        }

        /// <summary>
        /// Loads a pair of certificates from specified streams.
        /// </summary>
        /// <param name="certFileStream">file stream for certificate file.</param>
        /// <param name="password">password used to encrypt private key stored in certificate</param>
        /// <param name="serverCertificate"></param>
        /// <param name="asymmetricKeyParameter"></param>
        private static void LoadPfxCertificate(Stream certFileStream, IPasswordFinder password, out Certificate serverCertificate,
            out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            // The password is fetched once here to open the store. The char array it returns is
            // not cleared afterwards.
            var pfx = new Pkcs12Store(certFileStream, password.GetPassword());

            IEnumerator enumerator = pfx.Aliases.GetEnumerator();
            string alias = null;
            // NOTE: we use the first alias that holds a private key.
            while (enumerator.MoveNext())
            {
                alias = enumerator.Current as string;
                if (pfx.IsKeyEntry(alias))
                    break;
            }
            // Only the selected alias's own certificate is sent; chain certificates in the PFX are
            // not included. If no alias holds a key, alias is the last one enumerated.
            serverCertificate = new Certificate(new[] {pfx.GetCertificate(alias).Certificate.CertificateStructure});
            asymmetricKeyParameter = pfx.GetKey(alias).Key;
        }

        /// <summary>
        /// Loads certificate and private key from the specified files.
        /// </summary>
        /// <param name="certFile">path to file with certificate</param>
        /// <param name="password">password used to encrypt private key stored in certificate</param>
        /// <param name="privateKeyFile">path to file with private key</param>
        /// <param name="serverCertificate">certificate</param>
        /// <param name="asymmetricKeyParameter">private key</param>
        public static void LoadCertificate(string certFile,
            IPasswordFinder password, string privateKeyFile,
            out Certificate serverCertificate, out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            // The certificate file is read before the key file, so a missing certificate fails
            // before the key file is opened.
            using (FileStream certStream = File.Open(certFile, FileMode.Open, FileAccess.Read))
            {
                serverCertificate = LoadCertificate(certStream);
            }

            using (FileStream privateKeyFileStream = File.Open(privateKeyFile, FileMode.Open, FileAccess.Read))
            {
                asymmetricKeyParameter = LoadPrivateKey(privateKeyFileStream, password);
            }
        }

        /// <summary>
        /// Loads file with certificate
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static Certificate LoadCertificate(Stream stream)
        {
            // Only the first PEM object is read, so any later certificates in the file are
            // ignored. If that first object is not a certificate, the cast gives null and the next
            // line throws.
            var certParser = new PemReader(new StreamReader(stream));
            var certificate = certParser.ReadObject() as X509Certificate;
            return new Certificate(new[] {certificate.CertificateStructure});
        }

        /// <summary>
        /// Loads private key from the specified stream.
        /// </summary>
        /// <param name="stream">stream with private key</param>
        /// <param name="password">password to decrypt private key</param>
        /// <returns>private key</returns>
        private static AsymmetricKeyParameter LoadPrivateKey(Stream stream, IPasswordFinder password)
        {
            // The password is used only when the PEM key is encrypted.
            var reader = new PemReader(new StreamReader(stream), password);
            var keyObject = reader.ReadObject();
            var keyPair = keyObject as AsymmetricCipherKeyPair;
            // A PEM key file may hold a full key pair or a bare key. Both cases yield the private
            // key.
            return keyPair != null ? keyPair.Private : keyObject as AsymmetricKeyParameter;
        }

        public static System.Security.Cryptography.X509Certificates.X509Certificate ToX509Certificate(this Certificate certificate)
        {
            // Only the first certificate in the list is converted.
            return DotNetUtilities.ToX509Certificate(certificate.GetCertificateAt(0));
        }
    }
}
