/*
 * Decrypts a Triple DES–encrypted byte array and hands the plaintext back through a
 * caller-supplied output array. A CryptoStream in write mode decrypts into a MemoryStream. Both
 * decrypt methods share instance fields: the 1024-byte chunk buffer, the progress counters and the
 * streams. Concurrent calls on one instance would therefore overwrite each other's state. The
 * streams from the latest call stay open until Dispose. DecryptFile_Old also strips a leading
 * UTF-8 or UTF-16 byte order mark, DecryptFile copies the plaintext unchanged, and both report
 * failures as CSecureException.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace Pritatro.Common.Communication.TetraSecurity
{
    /// <summary>
    /// Decodes Encoded data back to original format.
    /// </summary>
    public class CDecode : IDisposable
    {
        FileStream fileIn;
        FileStream fileOut;
        /// <summary>
        /// Each decrypt call reassigns these streams and leaves them open afterwards, so Dispose is
        /// what releases the last set.
        /// </summary>
        MemoryStream bufferIn;
        MemoryStream bufferOut;
        CryptoStream cryptStream;
        /// <summary>
        /// The constructor allocates the chunk buffer once and both decrypt loops reuse it; rdlen,
        /// totalLength and length are progress counters that each call resets at its start.
        /// </summary>
        byte[] bIn = null;
        long rdlen = 0;
        long totalLength = 0;
        int length = 0;
        
        /// <summary>
        /// Constructor for decode class.
        /// </summary>
        public CDecode()
        {
            try
            {
                bIn = new byte[1024] ;
                rdlen = 0;
            }
            catch
            {
                // Any failure while allocating the chunk buffer is replaced by a CSecureException
                // with ID 2387 carrying the current stack trace.
                throw new CSecureException((UInt32)2387,"Secure" , GetType().ToString() + ", " +
                            "CDecode", Environment.StackTrace.ToString());

            }
        }

        /// <summary>
        /// This method copies data from a stream and copies in a byte array
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="length"></param>
        /// <param name="buffer"></param>
        private static int ReadAllBytesFromStream(Stream stream, int length, out byte[] buffer)
        {
            // The buffer starts at the caller's length and doubles whenever fewer than 100 free
            // bytes would remain, leaving room for the next 100-byte read; e.g. with length 150,
            // after a full first read the total is 100, 100 + 100 >= 150, so the buffer grows to
            // 300 with those 100 bytes kept.
            buffer = new byte[length] ;
            byte[] readBuff  = new byte[100];
            
            int iByteRead = 0; // Number of Bytes Read
            int iTotalRead = 0; // Number of Bytes Read

            while (true)
            {
                iByteRead = stream.Read(readBuff, 0, 100);
                // A zero-byte read means end of stream; the returned count is the number of bytes
                // actually filled, which is usually less than buffer.Length.
                if (iByteRead == 0)
                {
                    break;
                }

                Array.Copy(readBuff, 0, buffer, iTotalRead, iByteRead);

                iTotalRead += iByteRead;

                if (iTotalRead + 100 >= length)
                {
                    byte[] temp = new byte[length];
                    Array.Copy(buffer, temp, length);

                    buffer = new byte[length * 2];
                    Array.Copy(temp, buffer, length);

                    length = length * 2;
                }
            }
            return iTotalRead;
        }

        /// <summary>
        /// Decodes the data back to original format.
        /// </summary>
        /// <param name="byteInput">Input buffer</param>
        /// <param name="byteOutput">Output buffer</param>
        /// <param name="cryptoService">Type of encryption</param>
        /// <param name="key">Key</param>
        /// <param name="IV">Initial Vector</param>
        public void DecryptFile_Old(byte[] byteInput, ref byte[] byteOutput,
            TripleDESCryptoServiceProvider cryptoService, byte[] key, byte[] IV)
        {

            try
            {
                // Null input, provider, key or IV raises ID 2388 before any field is changed.
                if (null == byteInput || null == cryptoService || null == key
                    || null == IV)
                {
                    throw new CSecureException((UInt32)2388,"Secure" , GetType().ToString() + ", " +
                        "DecryptFile", Environment.StackTrace.ToString());
                }
                if (null == byteOutput)
                {
                    // add this line to support some ranges of the byteOutput assignment
                    byteOutput = new byte[0];
                }

                rdlen = 0;
                length = 0;
                totalLength = byteInput.Length;
                // Key and IV are set on the caller's provider object, so it still holds them after
                // this call returns.
                cryptoService.Key = key;
                cryptoService.IV = IV;


                bufferIn = new MemoryStream(byteInput);

                bufferOut = new MemoryStream();
                bufferOut.Capacity = (int)bufferIn.Length;

                // In Write mode, ciphertext written to cryptStream is decrypted and the plaintext
                // lands in bufferOut.
                cryptStream = new CryptoStream(bufferOut, cryptoService.CreateDecryptor(),
                        CryptoStreamMode.Write);

                // Feeds the input in chunks of up to 1024 bytes; e.g. 2500 bytes go as 1024, 1024
                // and 452, after which rdlen equals totalLength and the loop ends.
                while (rdlen < totalLength)
                {
                    length = bufferIn.Read(bIn, 0, 1024);
                    cryptStream.Write(bIn, 0, length);
                    rdlen = rdlen + length;
                }
                // FlushFinalBlock must run before bufferOut is read: it decrypts the last
                // held-back block and removes padding according to the provider's padding mode,
                // and a padding error raised here is wrapped by the generic catch.
                cryptStream.FlushFinalBlock();
                // byteInput now holds the plaintext; the parameter is reassigned, so the caller's
                // array is left as it was.
                byteInput = bufferOut.ToArray();

                // The leading plaintext bytes are matched against the UTF-8 (EF BB BF), UTF-16
                // little-endian (FF FE) and UTF-16 big-endian (FE FF) byte order marks. A full
                // mark is dropped, while a lead byte of EF, FF or FE without the rest of its mark
                // raises ID 2391.
                switch (byteInput[0])
                {
                    case 0xEF:
                        {
                            if (byteInput[1] == 0xBB && byteInput[2] == 0xBF)
                            {
                                // Only the UTF-8 branch reuses the caller's array, resizing it
                                // when its length differs; e.g. 10 plaintext bytes starting with
                                // the mark give a 7-byte output, whereas the UTF-16 branches
                                // allocate a fresh array.
                                if (byteOutput.Length != byteInput.Length - 3)
                                {
                                    Array.Resize(ref byteOutput, byteInput.Length - 3);
                                }

                                Array.Copy(byteInput, 3, byteOutput, 0, byteInput.Length - 3);  
                            }
                            else
                            {
                                throw new CSecureException((UInt32)2391,"Secure" , GetType().ToString() + ", " +
                                "DecryptFile", Environment.StackTrace.ToString());
                            }

                            break;
                        }
                    case 0xFF:
                        {
                            if (byteInput[1] == 0xFE)
                            {
                                byteOutput = new byte[byteInput.Length - 2];
                                Array.Copy(byteInput, 2, byteOutput, 0, byteInput.Length - 2);                  
                            }
                            else
                            {
                                throw new CSecureException((UInt32)2391,"Secure" , GetType().ToString() + ", " +
                                "DecryptFile", Environment.StackTrace.ToString());
                            }

                            break;
                        }
                    case 0xFE:
                        {
                            if (byteInput[1] == 0xFF)
                            {
                                byteOutput = new byte[byteInput.Length - 2];
                                Array.Copy(byteInput, 2, byteOutput, 0, byteInput.Length - 2);
                            }
                            else
                            {
                                throw new CSecureException((UInt32)2391,"Secure" , GetType().ToString() + ", " +
                                "DecryptFile", Environment.StackTrace.ToString());
                            }

                            break;
                        }
                    default:
                        {
                            // Plaintext without a recognised mark is copied whole into a newly
                            // allocated array.
                            byteOutput = new byte[byteInput.Length];
                            Array.Copy(byteInput, 0, byteOutput, 0, byteInput.Length);

                            break;
                        }
                }
            }
            catch (CSecureException)
            {
                // Exceptions of this type pass through unchanged so their error IDs survive.
                throw;
            }
            catch (Exception exp)
            {
                // Any other exception gets 2390 prefixed to its Source unless Source already
                // carries an ID before a '|'. Rethrow then wraps it in a CSecureException that
                // keeps that Source and the original as its inner exception.
                if (!CSecureException.CheckErrorIDExsists(exp))
                {
                    exp.Source = ((UInt32)2390).ToString() + "|" + exp.Source;
                }
                CSecureException.Rethrow(exp);
            }
        }

        /// <summary>
        /// Decodes the data back to original format.
        /// </summary>
        /// <param name="byteInput">Input buffer</param>
        /// <param name="byteOutput">Output buffer</param>
        /// <param name="cryptoService">Type of encryption</param>
        /// <param name="key">Key</param>
        /// <param name="IV">Initial Vector</param>
        public void DecryptFile(byte[] byteInput, ref byte[] byteOutput,
            TripleDESCryptoServiceProvider cryptoService, byte[] key, byte[] IV)
        {
            try
            {
                if (null == byteInput || null == cryptoService || null == key
                    || null == IV)
                {
                    throw new CSecureException((UInt32)2388,"Secure" , GetType().ToString() + ", " +
                        "DecryptFile", Environment.StackTrace.ToString());
                }

                rdlen = 0;
                length = 0;
                totalLength = byteInput.Length;
                cryptoService.Key = key;
                cryptoService.IV = IV;


                bufferIn = new MemoryStream(byteInput);

                bufferOut = new MemoryStream();
                bufferOut.Capacity = (int)bufferIn.Length;

                cryptStream = new CryptoStream(bufferOut, cryptoService.CreateDecryptor(),
                        CryptoStreamMode.Write);

                while (rdlen < totalLength)
                {
                    length = bufferIn.Read(bIn, 0, 1024);
                    cryptStream.Write(bIn, 0, length);
                    rdlen = rdlen + length;
                }
                cryptStream.FlushFinalBlock();
                byteInput = bufferOut.ToArray();

                // Norm4 Workaround; copying the bytes (no byte removal)
                if (null == byteOutput)
                {
                    byteOutput = new byte[0];
                }

                // Unlike DecryptFile_Old, every plaintext byte is copied with no mark handling.
                // The caller's array is created when it is null and resized in place when its
                // length differs, so it ends exactly as long as the plaintext.
                if (byteOutput.Length != byteInput.Length)
                {
                    Array.Resize(ref byteOutput, byteInput.Length);
                }

                Array.Copy(byteInput, 0, byteOutput, 0, byteInput.Length);  
            }
            catch (CSecureException)
            {
                throw;
            }
            catch (Exception exp)
            {
                if (!CSecureException.CheckErrorIDExsists(exp))
                {
                    exp.Source = ((UInt32)2390).ToString() + "|" + exp.Source;
                }
                CSecureException.Rethrow(exp);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Destructor of Decode class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// Releases the streams in field order and nulls each one, so a second Dispose does
        /// nothing; with disposing false nothing is released, since every field is a managed
        /// object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (fileIn != null)
                {
                    fileIn.Dispose();
                    fileIn = null;
                }
                if (fileOut != null)
                {
                    fileOut.Dispose();
                    fileOut = null;
                }
                if (bufferIn != null)
                {
                    bufferIn.Dispose();
                    bufferIn = null;
                }
                if (bufferOut != null)
                {
                    bufferOut.Dispose();
                    bufferOut = null;
                }
                if (cryptStream != null)
                {
                    cryptStream.Dispose();
                    cryptStream = null;
                }
            }
        }
    }
}
