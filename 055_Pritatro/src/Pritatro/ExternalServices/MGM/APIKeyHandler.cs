/*
 * Recovers the API key by loading an RSA certificate from a Windows certificate store and
 * decrypting the Base64 text in the UUID application setting with that certificate's private key.
 * getAPIKey is the only public entry: it calls LoadCertificate and then Decrypt, and every call
 * repeats both steps, reading the store again each time.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace Pritatro.ExternalServices.MGM
{
    public class APIKeyHandler
    {
        const string certificateCN = "CN=CommonCps256Client";
        const StoreLocation mmc = StoreLocation.LocalMachine;

        /// <summary>
        /// Takes the first certificate whose subject contains the given text as a substring. Any
        /// failure, including no match at all, reaches the caller as one CryptographicException
        /// with a generic message, because the catch below also replaces the not-found exception
        /// thrown inside the try.
        /// </summary>
        X509Certificate2 LoadCertificate(StoreLocation storeLocation = StoreLocation.LocalMachine, string certificateName = certificateCN)
        {
            X509Certificate2 localGC256;
            try
            {
                X509Store store = new X509Store(storeLocation);
                store.Open(OpenFlags.ReadOnly);

                localGC256 = store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => c.Subject.Contains(certificateName));

                store.Close();

                if (localGC256 == null)
                {
                    throw new CryptographicException("Valid certificate was not found");
                }
            }
            catch
            {
                throw new CryptographicException("Certificate validation exception");
            }

            return localGC256;
        }

        /// <summary>
        /// Being virtual, it can be overridden to supply a key without a certificate store;
        /// MGMRequestor accepts such a handler through its constructors.
        /// </summary>
        public virtual string getAPIKey()
        {
            return Decrypt(LoadCertificate(StoreLocation.LocalMachine, certificateCN), global::MGM.Properties.MGMSettings.Default.UUID);
        }

        static string Decrypt(X509Certificate2 x509, string stringTodecrypt)
        {
            try
            {
                // A null certificate, empty text, a missing private key, bad Base64 or a failed
                // decryption all end in the same CryptographicException from the catch, so callers
                // cannot tell them apart.
                if (x509 == null || String.IsNullOrEmpty(stringTodecrypt))
                    throw new CryptographicException("Invalid certificate or empty message");

                if (!x509.HasPrivateKey)
                    throw new CryptographicException("Invalid certificate");

                RSACryptoServiceProvider rsaCryptoServiceProvider = (RSACryptoServiceProvider)x509.PrivateKey;
                byte[] encryptedBytes = Convert.FromBase64String(stringTodecrypt);

                // Passing false selects PKCS#1 v1.5 padding rather than OAEP, and the plaintext
                // bytes are then read as ASCII.
                byte[] decryptedBytes =
                    rsaCryptoServiceProvider.Decrypt(encryptedBytes, false);
                return new ASCIIEncoding().GetString(decryptedBytes);
            }
            catch
            {
                throw new CryptographicException("Certificate is invalid");
            }
        }
    }
}
