/*
 * Encrypts an XML file or an XmlDocument into an output file laid out as the Data bytes of a
 * TornevanCryptoHeader followed by ciphertext, and decrypts such files back into an XmlDocument.
 * The header object supplies the cipher through its Key property, cast to SymmetricAlgorithm. On
 * decryption, ExtractHeader from the base class reads the header bytes back so that an equal
 * header can be rebuilt. Random bytes from TornevanRNGenerator.GenerateSalt are encrypted ahead of
 * the XML, and ExtractSalt consumes them from the decrypted stream before parsing. Each public
 * method rethrows failures as a new Exception whose message is prefixed with the method name.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace SyvaTro
{
    public class TornevanXMLEncryptDecrypt : TornevanCryptoBase, ITornevanXMLEncryptDecrypt
    {
        public void EncryptXMLFile(string inputFileName, string outputFileName)
        {
            try
            {
                FileStream inputFileStream = new FileStream(inputFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                // IsXMLValid parses the whole stream, leaving it at its end; that is why the next
                // line seeks back to the start.
                if (IsXMLValid(inputFileStream))
                {
                    inputFileStream.Seek(0, SeekOrigin.Begin);
                    byte[] src = new byte[inputFileStream.Length];
                    inputFileStream.Read(src, 0, src.Length);

                    FileStream outputFileStream = new FileStream(outputFileName, FileMode.Create);
                    TornevanCryptoHeader cryptoHeader = new TornevanCryptoHeader();
                    // The header is written unencrypted and first, so the reader can recover it
                    // before building the decryptor.
                    outputFileStream.Write(cryptoHeader.Data, 0, cryptoHeader.Data.Length);

                    ICryptoTransform sse = (cryptoHeader.Key as SymmetricAlgorithm).CreateEncryptor();
                    CryptoStream css = new CryptoStream(outputFileStream, sse, CryptoStreamMode.Write);

                    // Salt out ciphertext bytes to make it harder to determine plaintext through freq analysis.
                    byte[] rndBytes = TornevanRNGenerator.GenerateSalt(7, 128);
                    css.Write(rndBytes, 0, rndBytes.Length);

                    css.Write(src, 0, src.Length);
                    // Writes the final padded block before the streams are closed.
                    css.FlushFinalBlock();

                    inputFileStream.Close();
                    css.Close();
                    outputFileStream.Close();
                }
            }
            catch (Exception exc)
            {
                // The new exception carries only the message text, not the original exception
                // object or its stack.
                throw new Exception("TornevanXMLEncryptDecrypt.EncryptXMLFile - Exception: " + exc.Message);
            }
        }

        public void EncryptXMLDoc(XmlDocument doc, string outputFileName)
        {
            try
            {
                // Step 1 - Create copy of XmlDoc in MemoryStream.
                var memoryStream = new MemoryStream();
                // Serializing into memory first lets the whole document be written through the
                // cipher in one call after the header.
                doc.Save(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);
                byte[] src = new byte[memoryStream.Length];
                memoryStream.Read(src, 0, src.Length);

                // Step 2 - Write encryption header - TornevanCryptoHeader.
                FileStream outputFileStream = new FileStream(outputFileName, FileMode.Create);
                TornevanCryptoHeader cryptoHeader = new TornevanCryptoHeader();
                outputFileStream.Write(cryptoHeader.Data, 0, cryptoHeader.Data.Length);

                // Step 3 - Create a CryptoStream and write encrypted XmlDocument to the stream.
                ICryptoTransform sse = (cryptoHeader.Key as SymmetricAlgorithm).CreateEncryptor();
                CryptoStream cryptoStream = new CryptoStream(outputFileStream, sse, CryptoStreamMode.Write);

                // Salt out ciphertext bytes to make it harder to determine plaintext through freq analysis.
                byte[] rndBytes = TornevanRNGenerator.GenerateSalt(7, 128);
                cryptoStream.Write(rndBytes, 0, rndBytes.Length);

                cryptoStream.Write(src, 0, src.Length);
                cryptoStream.FlushFinalBlock();

                memoryStream.Close();
                cryptoStream.Close();
                outputFileStream.Close();
            }
            catch (Exception exc)
            {
                throw new Exception("TornevanXMLEncryptDecrypt.EncryptDoc - Exception: " + exc.Message);
            }
        }

        public XmlDocument DecryptXMLFile(string inputFileName)
        {
            try
            {
                using (var inputStream = new FileStream(inputFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Errors from the stream overload are caught again below, so their message
                    // ends up with two method-name prefixes.
                    return DecryptXMLFile(inputStream);
                }
            }
            catch (Exception exc)
            {
                throw new Exception("TornevanXMLEncryptDecrypt.DecryptXMLFile - Exception: " + exc.Message);
            }
        }

        public XmlDocument DecryptXMLFile(Stream inputStream)
        {
            try
            {
                // Step 1 - Extract encryption header.
                byte[] headerData = ExtractHeader(inputStream);
                // The CryptoStream below starts reading wherever ExtractHeader leaves the stream,
                // so the header must be consumed exactly for the first ciphertext byte to line up.
                TornevanCryptoHeader cryptoHeader = new TornevanCryptoHeader(headerData);

                // Step 2 - Remove additional salted bytes added by encrpyion method.
                ICryptoTransform sse = (cryptoHeader.Key as SymmetricAlgorithm).CreateDecryptor();
                // Disposing the CryptoStream at the end of this block also disposes the caller's
                // inputStream.
                using (var outputStream = new CryptoStream(inputStream, sse, CryptoStreamMode.Read))
                {
                    // Must consume exactly the random prefix written during encryption; otherwise
                    // Load sees leftover bytes ahead of the XML and fails.
                    this.ExtractSalt(outputStream);

                    // Step 3 - Put decrypted clear-text into an XmlDocument.
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities in the decrypted XML are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.Load(outputStream);

                    return doc;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("TornevanXMLEncryptDecrypt.DecryptXMLFile - Exception: " + exc.Message);
            }
        }

        /// <summary>
        /// Returns true when the stream parses as XML. On a null stream or a parse failure it
        /// throws instead of returning false.
        /// </summary>
        private bool IsXMLValid(Stream stream)
        {
            bool retValue = true;

            if (stream == null)
            {
                retValue = false;
                throw new ArgumentNullException("Stream has a null reference.");
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Load reads the stream to its end, so callers must seek back before reusing it.
                doc.Load(stream);
            }
            catch (Exception exc)
            {
                retValue = false;
                throw new Exception("Invalid XML Stream: " + exc.Message);
            }

            return retValue;
        }
    }
}
