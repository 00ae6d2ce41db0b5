/*
 * Encrypts a byte array with a caller-supplied TripleDES provider, key and IV, and hands the
 * ciphertext back through a ref parameter. Both encrypt methods feed the input through one
 * reusable read buffer in fixed-size chunks into a CryptoStream over a MemoryStream, then flush
 * the final block and copy the stream out. EncryptFile_Old first puts three UTF-8 byte-order-mark
 * bytes in front of the input. The counters, the chunk buffer and the CryptoStream are instance
 * fields that every call shares, so calls on one instance must run one at a time. Dispose releases
 * any streams the fields still hold.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Pritatro.Common.Communication.TetraSecurity
{

    /// <summary>
    /// Encodes given file in to given file
    /// </summary>
    public class CEncode : IDisposable
    {
        /// <summary>
        /// Input file stream
        /// </summary>
        private FileStream fileIn = null;

        /// <summary>
        /// Output file stream
        /// </summary>
        private FileStream fileOut = null;

        /// <summary>
        /// Input buffer
        /// </summary>
        private MemoryStream bufferIn = null;


        /// <summary>
        /// Output buffer
        /// </summary>
        private MemoryStream bufferOut = null;

        /// <summary>
        /// Crypto stream
        /// </summary>
        private CryptoStream cryptoStream = null;

        /// <summary>
        /// Input byte array
        /// </summary>
        private byte[] byteIn = null;


        /// <summary>
        /// Buffer
        /// </summary>
        private byte[] bIn;

        /// <summary>
        /// Number of bytes read
        /// </summary>
        private long rdlen;

        /// <summary>
        /// Total length
        /// </summary>
        private long totalLen;

        /// <summary>
        /// Length
        /// </summary>
        private int length;



        /// <summary>
        /// Constructor of <see cref="CEncode"/> class
        /// </summary>
        public CEncode()
        {
            try
            {
                // The chunk buffer is allocated once and reused by every call, so each read is at
                // most READ_SIZE bytes.
                bIn = new byte[CSecureConstants.READ_SIZE];
                rdlen = CSecureConstants.ZERO;
            }
            catch
            {
                // Any failure while allocating is turned into a CSecureException with code 2386,
                // the type name plus "CEncode", and the current stack trace.
                throw new CSecureException(2386u, CSecureConstants.SECURE, this.GetType().ToString()
                    + CSecureConstants.COMMA_SPACE + "CEncode", System.Environment.StackTrace.ToString());
            }// end of catch
        }//end of CEncode

        /// <summary>
        /// Encrypts buffer input
        /// </summary>
        /// <param name="bufferInputput">Buffer input</param>
        /// <param name="bufferOutput">Buffer output</param>
        /// <param name="cryptoService">Crypto graphy object</param>
        /// <param name="key">key</param>
        /// <param name="IV">IV value</param>
        public void EncryptFile(byte[] bufferInputput, ref byte[] bufferOutput, TripleDESCryptoServiceProvider cryptoService,
            byte[] key, byte[] IV)
        {
            //Input stream
            MemoryStream ms = null;

            //Output stream
            MemoryStream outputStream = null;

            try
            {
                //Arguments validatoin
                if (bufferInputput == null || bufferOutput == null || cryptoService == null || key == null || IV == null)
                {
                    // bufferOutput must be non-null on entry even though it is replaced, so
                    // callers pass an empty array rather than null.
                    throw new CSecureException(2388u, CSecureConstants.SECURE,
                        this.GetType().ToString() + CSecureConstants.COMMA_SPACE +
                        "EncryptFile", System.Environment.StackTrace.ToString());
                }

                // The shared counters are reset at the start of every call, because rdlen keeps
                // its value from the previous call.
                rdlen = length = CSecureConstants.ZERO;

                // The loop below stops when rdlen reaches this total.
                totalLen = bufferInputput.Length;

                //Set key and iv value
                cryptoService.Key = key;
                // Key and IV are written onto the caller's provider, so they stay set on that
                // object after the call returns.
                cryptoService.IV = IV;

                //Open buffer for reading
                ms = new MemoryStream(bufferInputput);

                //Output buffer
                outputStream = new MemoryStream();

                // ToArray later returns every byte up to the stream's Length, which is never less
                // than this preset length.
                outputStream.SetLength(bufferInputput.Length);

                //Get encrypted stream
                cryptoStream = new CryptoStream(outputStream, cryptoService.CreateEncryptor(), CryptoStreamMode.Write);

                //While we have data
                while (rdlen < totalLen)
                {
                    //Read 1024 bytes
                    length = ms.Read(bIn, 0, CSecureConstants.READ_SIZE);
                    // Only the bytes actually read are written, so a short final chunk is passed
                    // on without stale buffer data. For example, with a READ_SIZE of 1024 and 2500
                    // input bytes, the reads return 1024, 1024 and 452.
                    cryptoStream.Write(bIn, 0, length);

                    // With that example, rdlen goes 1024, 2048, 2500, and the loop ends once it
                    // equals totalLen. For empty input the loop never runs and FlushFinalBlock
                    // produces all the output.
                    rdlen = rdlen + length;

                }//while

                //Flushes the final block of data
                cryptoStream.FlushFinalBlock();

                //Fill output buffer
                bufferOutput = outputStream.ToArray();
            }
            catch (CSecureException)
            {
                // Secure exceptions are passed up unchanged, so their codes are kept.
                throw;
            }
            catch (Exception ex)
            {
                if (!CSecureException.CheckErrorIDExsists((ex)))
                {
                    // Other exceptions get code 2389 and the pipe separator put in front of their
                    // Source, unless they already carry an error ID.
                    ex.Source = 2389u.ToString() + CSecureConstants.PIPE + ex.Source;
                }

                // Every exception that is not a secure exception leaves through
                // CSecureException.Rethrow after its Source has been checked.
                CSecureException.Rethrow(ex);
            }
            finally
            {
                //Close input stream
                if (ms != null)
                {
                    // These closes run only after ToArray has already copied the ciphertext, or
                    // after an exception.
                    ms.Close();
                }

                //Close output stream
                if (outputStream != null)
                {
                    outputStream.Close();
                }
            }
        }//end of EncryptFile

        /// <summary>
        /// Encrypts buffer input
        /// </summary>
        /// <param name="bufferInput">Buffer input</param>
        /// <param name="bufferOutput">Buffer output</param>
        /// <param name="cryptoService">Crypto graphy object</param>
        /// <param name="key">key</param>
        /// <param name="IV">IV value</param>
        public void EncryptFile_Old(byte[] bufferInput, ref byte[] bufferOutput, TripleDESCryptoServiceProvider cryptoService,
            byte[] key, byte[] IV)
        {
            //Input stream
            MemoryStream ms = null;

            //Output stream
            MemoryStream outputStream = null;

            try
            {
                //Arguments validatoin
                if (bufferInput == null || bufferOutput == null || cryptoService == null || key == null || IV == null)
                {
                    throw new CSecureException(2388u, CSecureConstants.SECURE,
                        this.GetType().ToString() + CSecureConstants.COMMA_SPACE +
                        "EncryptFile", System.Environment.StackTrace.ToString());
                }


                // This follows the same sequence as EncryptFile, apart from adding the
                // byte-order-mark prefix.
                rdlen = length = CSecureConstants.ZERO;

                // The length includes room for the three byte-order-mark bytes. A 10-byte input
                // with a UTF8_BOM_SIZE of three gives 13 bytes.
                totalLen = bufferInput.Length + CSecureConstants.UTF8_BOM_SIZE;

                //Set key and iv value
                cryptoService.Key = key;
                cryptoService.IV = IV;

                //Inits the byte[] with 3byte more to be backward compative 
                byteIn = new byte[totalLen];

                // Indexes 0 to 2 are written directly, so UTF8_BOM_SIZE must equal three for the
                // copy below to start right after them.
                byteIn[0] = CSecureConstants.UTF8_BOM1;
                byteIn[1] = CSecureConstants.UTF8_BOM2;
                byteIn[2] = CSecureConstants.UTF8_BOM3;

                // The input is copied in after the prefix, so the ciphertext covers the prefix
                // followed by the caller's bytes.
                Array.Copy(bufferInput, CSecureConstants.ZERO, byteIn, CSecureConstants.UTF8_BOM_SIZE, bufferInput.Length);

                //Open buffer for reading
                ms = new MemoryStream(byteIn);

                //Output buffer
                outputStream = new MemoryStream();

                // This presets the length to the prefixed size rather than the input size.
                outputStream.SetLength(byteIn.Length);

                //Get encrypted stream
                cryptoStream = new CryptoStream(outputStream, cryptoService.CreateEncryptor(), CryptoStreamMode.Write);

                //While we have data
                while (rdlen < totalLen)
                {
                    //Read 1024 bytes
                    length = ms.Read(bIn, 0, CSecureConstants.READ_SIZE);
                    // Writes only the bytes returned by the read, just as EncryptFile does.
                    cryptoStream.Write(bIn, 0, length);

                    rdlen = rdlen + length;

                }//while

                //Flushes the final block of data
                cryptoStream.FlushFinalBlock();

                //Fill output buffer
                bufferOutput = outputStream.ToArray();
            }
            catch (CSecureException)
            {
                // Error handling here is the same as in EncryptFile, so both methods report
                // failures with the same codes.
                throw;
            }
            catch (Exception ex)
            {
                if (!CSecureException.CheckErrorIDExsists((ex)))
                {
                    ex.Source = 2389u.ToString() + CSecureConstants.PIPE + ex.Source;
                }

                CSecureException.Rethrow(ex);
            }
            finally
            {
                //Close input stream
                if (ms != null)
                {
                    ms.Close();
                }

                //Close output stream
                if (outputStream != null)
                {
                    outputStream.Close();
                }
            }
        }//end of EncryptFile_Old

        #region IDisposable Members

        /// <summary>
        /// Dispose - Does maintenance on handles
        /// </summary>
        public void Dispose()
        {
            // Passes true so that the managed stream fields are released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When override in a derived class, releases the unmanaged resources 
        /// and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing">Specifies whether to release the managed resources and objects</param>
        protected virtual void Dispose(bool disposing)
        {
            // Streams are released only when called from Dispose(); with false nothing is touched.
            if (disposing)
            {
                // Each field is disposed and then set to null, so calling Dispose a second time
                // does nothing.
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

                if (cryptoStream != null)
                {
                    // This releases the CryptoStream kept from the last encrypt call; each call
                    // overwrites the field, so only the most recent one is still held here.
                    cryptoStream.Dispose();
                    cryptoStream = null;
                }
            }
        }

        #endregion


    }//end of CEncode
}
