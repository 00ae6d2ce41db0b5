using System;
using System.Security.Cryptography;

namespace Pritatro.Common.Communication.TetraSecurity
{
    /// <summary>
    /// Encodes and decode files and buffers
    /// </summary>
    internal class CEncodeDecode : ISecure, IDisposable
    {
        /// <summary>
        /// <see cref="CEncode"/> Class object
        /// </summary>
        private CEncode encode = null;

        /// <summary>
        /// <see cref="CDecode"/> class object
        /// </summary>
        private CDecode decode = null;

        /// <summary>
        /// Crypto graphy service provider
        /// </summary>
        private TripleDESCryptoServiceProvider cryptoService = null;






        /// <summary>
        /// Constructor of the <see cref="CEncodeDecode"/> object
        /// </summary>
        public CEncodeDecode()
        {
            try
            {
                // One encoder, decoder and provider are shared by all calls. Each call rewrites
                // the provider's Key and IV, so an instance must not be used from two threads at
                // once.
                encode = new CEncode();
                decode = new CDecode();

                cryptoService = new TripleDESCryptoServiceProvider();
            }
            catch
            {
                // Any constructor failure is reported as 2385, and the original exception is not
                // kept.
                throw new CSecureException(2385u, CSecureConstants.SECURE, this.GetType().ToString()
                    + CSecureConstants.COMMA_SPACE + "CEncodeDecode", System.Environment.StackTrace.ToString());
            }// end of catch			
        }//end of CEncodeDecode

        /// <summary>
        /// Encrypts buffer input
        /// </summary>
        /// <param name="bufferIn">Buffer input</param>
        /// <param name="bufferOut">Buffer output</param>
        /// <param name="key">key</param>
        /// <param name="IV">IV value</param>
        public void EncryptFile(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            encode.EncryptFile(bufferIn, ref bufferOut, cryptoService, key, IV);
        }

        /// <summary>
        /// Encrypts buffer input - This methodds is added only for backward compatability to old Utf8 encoding
        /// not to be used any where
        /// </summary>
        /// <param name="bufferIn">Buffer input</param>
        /// <param name="bufferOut">Buffer output</param>
        /// <param name="key">key</param>
        /// <param name="IV">IV value</param>
        public void EncryptFile_Old(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            // This path prepends the UTF-8 BOM before encrypting so the output matches the older
            // layout; EncryptFile adds nothing.
            encode.EncryptFile_Old(bufferIn, ref bufferOut, cryptoService, key, IV);
        }

        /// <summary>
        /// Decrypts the given file
        /// </summary>
        /// <param name="bufferIn">Input buffer</param>
        /// <param name="bufferOut">Output buffer</param>
        /// <param name="key">Key for file</param>
        /// <param name="IV">IV value for file</param>
        public void DecryptFile(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            decode.DecryptFile(bufferIn, ref bufferOut, cryptoService, key, IV);
        }

        /// <summary>
        /// Decrypts the given file - This method is added old decrypted buffer which contains BOM
        /// This is here only for backward compatablility not to be used any where
        /// </summary>
        /// <param name="bufferIn">Input buffer</param>
        /// <param name="bufferOut">Output buffer</param>
        /// <param name="key">Key for file</param>
        /// <param name="IV">IV value for file</param>
        public void DecryptFile_Old(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            decode.DecryptFile_Old(bufferIn, ref bufferOut, cryptoService, key, IV);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="disposing">For disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (cryptoService != null)
                {
                    // Clear releases the provider and its key material. The field is not set to
                    // null, so a second Dispose calls Clear again.
                    cryptoService.Clear();
                }

                // After Dispose, encode and decode are null, so any later encrypt or decrypt call
                // throws NullReferenceException.
                if (encode != null)
                {
                    encode.Dispose();
                    encode = null;
                }

                if (decode != null)
                {
                    decode.Dispose();
                    decode = null;
                }
            }
        }

        #endregion
    }//end of CEncodeDecode
}
