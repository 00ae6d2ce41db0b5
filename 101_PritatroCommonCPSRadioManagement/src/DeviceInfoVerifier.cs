/*
 * Checks that a block of device data carries a valid RSA signature made with the private key that
 * matches the embedded public key, using SHA-256 as the hash. Each call builds a fresh provider,
 * imports that key and verifies, so nothing is kept between calls.
 */
using System.Security.Cryptography;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// OTAPR device info verify
    /// </summary>
    public class DeviceInfoVerifier : IDeviceInfoVerifier
    {
        #region Private fields
        /// <summary>
        /// Holds only the public modulus and exponent, in the XML form read by FromXmlString, so
        /// this class can verify signatures but never create them.
        /// </summary>
        private const string PublicKeyInfo = "<RSAKeyValue><Modulus>tyeTbAXi+hwRUUQbdfN3RXkPK7u69rsu0BZVVnbUHQmuqVXAwbE1+PlmWLcQg3KC2t/LNI6MDRvFsXjDBU1aayDVjp8O94dK8Qgz0qSBXOFwkHw2gJxJdMjTpQeFhFfPQctjB8UVnxyy2quaWJpSdFluZCVGNS9qNsMqRcoOf5C1VtQVqbyXj8+w3/CHW4TZUJMoA9O7jF0/n48kiLVNV0jlPIIUkfqvogd7aDyTCt3stR7eZsfsGMg/kUr+qo3SYWaYaK+J9SMhKow5rkzTlsPGRgSsN08Ld4a8KvB32ylWQV4XXCFAkcQTaot9CBhIKPNIbRWynPMwSO2i+asDTnWzpnlo264383TeFiEs6yYWLjyDyYIdRLH8D/+N9Ly2jCYJS6aTc3EJ+R8KUPSrHH7mqO6Vzy4lUMYq3tCsJU8Ra/ZXtk+oCPy+U+qIHweiIQwvWl06LRxyGF6PZp+t41KpMzPji0u8n1R1KTf1TkKq4XLo65fxLFDI3WljQfs7wdeHbNC3uWxnsmTVgmoSC0Ex3LCtRxG2yTxRQnecjWF5kJcgLKG5EcFzF86dQug1jAKg2y0TNGPxBcdNcw/q2Kfg081DRxvG0/DcTimPsPJojxjL2g11ZuCD3K7B9PIgqh8pp+vmDheWIscfRK0zRrSJpnLT1xr44tFO7kb081E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const int KeySize = 4096;
        #endregion
        
        #region IDeviceInfoVerifier Members
        /// <summary>
        /// Verify the signature and data (is it the same data for the signature)
        /// </summary>
        /// <param name="rawData">Raw data</param>
        /// <param name="signature">Signature</param>
        /// <returns>true if the signature is valid</returns>
        public bool VerifyDigitalSignature(byte[] rawData, byte[] signature)
        {
            using (RSACryptoServiceProvider source = new RSACryptoServiceProvider(KeySize))
            {
                source.FromXmlString(PublicKeyInfo);
                // VerifyData hashes rawData with SHA-256 and checks the result against the
                // signature; a mismatch yields false rather than an exception.
                return source.VerifyData(rawData, new SHA256CryptoServiceProvider(), signature);
            }
        }

        #endregion
    }    
}
