/*
 * Streaming form of the cipher. GetWriter writes a fresh SmartNet-encoded header straight to the
 * target stream, then wraps the stream in an AES CryptoStream and writes a random salt before any
 * payload. GetReader rebuilds the key from the header, wraps the stream, and consumes the salt, so
 * the first read returns payload. At most one writer and one reader are held at a time, and
 * Dispose finishes both.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace SyvaTro
{
    public class TornevanCryptoStream : TornevanCryptoBase, ITornevanCryptoStream, IDisposable
    {
        private CryptoStream cryptWriter = null;
        private CryptoStream cryptReader = null;

        public TornevanCryptoStream()
        {
        }

        public Stream GetWriter(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("Stream has a null reference.");
            }

            try
            {
                TornevanCryptoHeader tornevanHeader = new TornevanCryptoHeader();
                stream.Write(tornevanHeader.Data, 0, tornevanHeader.Data.Length);
                // Key returns a configured SymmetricAlgorithm, and the encryptor takes its key and
                // IV at the moment it is created.
                ICryptoTransform encryptor = (tornevanHeader.Key as SymmetricAlgorithm).CreateEncryptor();
                // Closing a CryptoStream also closes the stream it wraps, so asking for a new
                // writer finalises and closes the previous target.
                if (cryptWriter != null) {
                    cryptWriter.FlushFinalBlock();
                    cryptWriter.Close();
                }
                cryptWriter = new CryptoStream(stream, encryptor, CryptoStreamMode.Write);

                // The salt is 7 to 128 bytes, with its length stamped into the first four bytes so
                // ExtractSalt can skip it.
                byte[] salt = TornevanRNGenerator.GenerateSalt(TornevanCryptoDefs.TORNEVAN_MIN_SALT_LEN + 3, TornevanCryptoDefs.TORNEVAN_MAX_SALT_LEN);
                cryptWriter.Write(salt, 0, salt.Length);
            }
            catch (Exception exp)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception("TornevanCryptoStream.GetWriter - Exception: " + exp.Message);
            }

            return cryptWriter;
        }

        public Stream GetReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("Stream has a null reference.");
            }

            try {
                TornevanCryptoHeader tornevanHeader = new TornevanCryptoHeader(ExtractHeader(stream));
                ICryptoTransform decryptor = (tornevanHeader.Key as SymmetricAlgorithm).CreateDecryptor();
                if (cryptReader != null) {
                    cryptReader.Close();
                }
                cryptReader = new CryptoStream(stream, decryptor, CryptoStreamMode.Read);
                // Reads the salt through the decryptor so that the returned stream is positioned
                // at the first payload byte.
                ExtractSalt(cryptReader);
            }
            catch (Exception exp)
            {
                throw new Exception("TornevanCryptoStream.GetReader - Exception: " + exp.Message);
            }

            return cryptReader;
        }

        /// <summary>
        /// FlushFinalBlock writes the final padded block before closing. Exceptions raised here are
        /// swallowed.
        /// </summary>
        public void Dispose()
        { 
            try {
                if (cryptReader != null) {
                    cryptReader.Close();
                }
                if (cryptWriter != null) {
                    cryptWriter.FlushFinalBlock();
                    cryptWriter.Close();
                }
            }
            catch (Exception) { }
        }
    }
}
