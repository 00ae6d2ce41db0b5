/*
 * Turns a byte array or a file into a block-wise encrypted form, with optional GZip compression
 * first, and reverses the process; it also reads an older single-unit encrypted format. The public
 * entry points handle compression, then call the MixFile/UnmixFile overloads. These wrap byte
 * arrays in MemoryStreams or files in FileStreams and pass both to the generic stream routines.
 * Those routines cut the data into 524288-byte plain blocks, put a 64-byte header holding the
 * plain length in front of the first block, and encrypt each block through CEncodeDecode. File
 * variants never write a target directly: they write to a free temporary name from GetTMPFileName
 * and then use RemoveFile to rename it over the target. EncryptData and DecryptData are separate
 * whole-buffer TripleDES helpers that do not use the block routines.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Pritatro.Common.Communication.TetraSecurity
{
    /// <summary>
    /// defines the methods that compress & mix a plain file and unmix & decompress a file.
    /// </summary>
    public static class CryptAndZip
    {
        #region constant variables
        /// <summary>
        /// Size of one block of the plain text.
        /// </summary>
        private const int PlainTexBlockSize = 524288;

        /// <summary>
        /// Size of the brink between plain text block and crypt text block 
        /// when size of crypt is more than plaint text which both come 
        /// from the some plain block by encrypting.
        /// </summary>
        private const int CryptMoreThanPlainSize = 8;

        /// <summary>
        /// Size of one block of the crypt text.
        /// </summary>
        private const int CryptTextBlockSize = PlainTexBlockSize + CryptMoreThanPlainSize;

        /// <summary>
        /// The temp file name
        /// </summary>
        private const string TmpFileName = ".tmp";

        /// <summary>
        /// Length of the file plain header bytes.
        /// </summary>
        private const int HeaderBytesLen = 64;

        /// <summary>
        /// Length of the header bytes of the file length being stored.
        /// It is int32 type variable.
        /// </summary>
        private const int FileLengthBytesLen = 4;
        #endregion

        #region static variables
        /// <summary>
        /// Description String to Distinguish S19 Bundles created from the Env's which 
        /// does not have the corresponding RadioTool fix.
        /// Now the S19 Bundles are encrypted with the DES Key and 
        /// - not ofter contain a Header - 
        /// which is added for Every record.
        /// This Flag is set via the GIPOptions when the Creating Environment has a UserMapDLL 
        /// which will create such a Header.
        /// </summary>
        public static byte[] S19EncryptionHeader = System.Text.Encoding.ASCII.GetBytes("RecordHeader");
        #endregion

        #region compress and mix relative functions
        /// <summary>
        /// Compress and mix stream data. 
        /// </summary>
        /// <param name="bufferIn">Source data.</param>
        /// <param name="bufferOut">Output result.</param>
        /// <param name="compressed">
        /// If set true, compress and mix described source data, otherwise only mix it.</param>
        /// <param name="key">TripleDES Key.</param>
        /// <param name="IV">TripleDES IV.</param>
        /// <returns>Return true means success, otherwise failed.</returns>
        public static bool CompressMixFile(
            byte[] bufferIn, ref byte[] bufferOut, bool compressed, byte[] key, byte[] IV)
        {
            // if compressed, create one temp bytes
            byte[] source = new byte[0];
            
            // Only the mix step decides the return value; CompressFile reports nothing, and any
            // exception it throws reaches the caller.
            if (compressed)
            {
                // do compress
                CompressFile(bufferIn, ref source);
            }
            else
            {
                // Without compression the caller's array is passed on by reference, not copied.
                source = bufferIn;
            }

            // do encrypt
            return MixFile(source, ref bufferOut, key, IV);
        }

        /// <summary>
        /// Compress and mix file data.
        /// </summary>
        /// <param name="sourceFile">Source file to be compressed (if so required) and mixed.</param>
        /// <param name="targetFile">File name after processing. The targetFile will be overwritten, so do check if 
        /// required before calling this method.</param>
        /// <param name="compressed">
        /// If set true, compress and mix described source file, otherwise only mix it.</param>
        /// <param name="key">TripleDES Key.</param>
        /// <param name="IV">TripleDES IV.</param>
        /// <returns>Return true means success, otherwise failed.</returns>
        public static bool CompressMixFile(
            string sourceFile, string targetFile, bool compressed, byte[] key, byte[] IV)
        {
            
            // The temporary name comes from the target: for target "out.bin" it is
            // "out.bin0.tmp.bin" when that name is free. That file must exist while MixFile runs,
            // so that MixFile's own GetTMPFileName call moves on to "out.bin1.tmp.bin" and does
            // not reuse it.
            string tmpName = GetTMPFileName(targetFile);
            
            // Compression writes the GZip form of the whole source file to tmpName and leaves
            // sourceFile untouched.
            if (compressed)
            {
                // do compress
                CompressFile(sourceFile, tmpName);
            }
            else
            {
                // Without compression the source file is encrypted directly and no intermediate
                // file is created here.
                tmpName = sourceFile;
            }

            // do encrypt
            bool res = MixFile(tmpName, targetFile, key, IV);
            
            // remove the tmp file if not needed
            if (!tmpName.Equals(sourceFile))
            {
                // The delete is skipped when tmpName was set to sourceFile, so the caller's input
                // file is kept. The compressed intermediate is removed whether MixFile returned
                // true or false.
                SafeDeleteFile(tmpName);
            }

            // The FileStream overload of MixFile always passes real streams to MixFile<T>, so
            // problems here show up as exceptions rather than as false.
            return res;
        }
        #endregion

        #region unmix and decompress relative functions
        /// <summary>
        /// Unmix and decompress byte data.
        /// </summary>
        /// <param name="bufferIn">Source data.</param>
        /// <param name="bufferOut">Output result.</param>
        /// <param name="compressed">
        /// If set true, unmix and decompress described source data, otherwise only unmix it.</param>
        /// <param name="key">TripleDES Key.</param>
        /// <param name="IV">TripleDES IV.</param>
        public static void UnmixDecompressFile(
            byte[] bufferIn, ref byte[] bufferOut, bool compressed, byte[] key, byte[] IV)
        {
            // if compressed, create one temp bytes
            byte[] source = new byte[0];

            // Decryption comes first because the data was compressed before it was encrypted. If
            // UnMixFile returns false, bufferOut stays exactly as the caller passed it.
            if (UnMixFile(bufferIn, ref source, key, IV))
            {
                if (compressed)
                {
                    // source now holds the plain bytes from all blocks, which are the GZip stream
                    // produced by CompressFile when the data was mixed with compressed set.
                    DecompressFile(source, ref bufferOut);
                }
                else
                {
                    bufferOut = source;
                }
            }
        }

        /// <summary>
        /// Unmix and decomress file data.
        /// </summary>
        /// <param name="sourceFile">Source file to be unmixed (if so required) and decompressed.</param>
        /// <param name="targetFile">File name after processing.</param>
        /// <param name="compressed">
        /// If set true, unmix and decompress described source file, otherwise only unmix it.</param>
        /// <param name="key">TripleDES Key.</param>
        /// <param name="IV">TripleDES IV.</param>
        public static void UnmixDecompressFile(
            string sourceFile, string targetFile, bool compressed, byte[] key, byte[] IV)
        {
            // A free temporary name next to the target receives the decrypted bytes, so the target
            // is written only by the last step.
            string tmpName = GetTMPFileName(targetFile);
            // UnmixFile writes through a second temporary name of its own and renames that file to
            // tmpName, so on success tmpName holds the decrypted, possibly still compressed, data.
            if (UnmixFile(sourceFile, tmpName, key, IV))
            {
                if (compressed)
                {
                    // Decompression reads tmpName and writes the target through another temporary
                    // name chosen by CompressDecompressFile.
                    DecompressFile(tmpName, targetFile);
                }
                else 
                {
                    // Without compression the decrypted file is simply renamed to the target,
                    // replacing any existing file.
                    RemoveFile(tmpName, targetFile);
                }
            }

            // remove the tmp file
            SafeDeleteFile(tmpName);
        }
        #endregion

        #region Compress/Decompress Details
        /// <summary>
        /// Compress file.
        /// </summary>
        /// <param name="bufferIn">Source buffer to be compressed.</param>
        /// <param name="bufferOut">Destination buffer compressed.</param>
        private static void CompressFile(byte[] bufferIn, ref byte[] bufferOut)
        {
            // The compressed bytes build up in memory. The GZip stream is opened with leaveOpen
            // true, so destMs can still be read after the GZip stream is disposed.
            using (MemoryStream destMs = 
                new MemoryStream())
            {
                using (GZipStream zipStream = 
                    new GZipStream(destMs, CompressionMode.Compress, true))
                {
                    // Disposing zipStream at the end of this using block writes the final GZip
                    // data, so destMs is read only after the inner block has closed.
                    zipStream.Write(bufferIn, 0, bufferIn.Length);
                }

                destMs.Seek(0, SeekOrigin.Begin);
                bufferOut = destMs.ToArray();
            }
        }

        /// <summary>
        /// Decompress file.
        /// </summary>
        /// <param name="bufferIn">Source buffer to be decompressed.</param>
        /// <param name="bufferOut">Destination buffer decompressed.</param>
        private static void DecompressFile(byte[] bufferIn, ref byte[] bufferOut)
        {
            // The compressed input is wrapped without copying, and the GZip reader decompresses
            // from it as DecompressFromStream pulls bytes.
            using (MemoryStream compressMs = new MemoryStream(bufferIn))
            {
                using (GZipStream zipStream = 
                    new GZipStream(compressMs, CompressionMode.Decompress, true))
                {
                    byte[] buffer;
                    // The starting capacity is ten times the compressed length, for example 2000
                    // bytes for a 200-byte input. DecompressFromStream enlarges the buffer when
                    // the output nears that size.
                    int iLength = DecompressFromStream(zipStream, 
                        (int)compressMs.Length * 10, out buffer); 
                        
                    // The working buffer is usually larger than the data, so only the iLength
                    // bytes actually produced are copied into an exact-size result.
                    bufferOut = new byte[iLength];
                    Array.Copy(buffer, bufferOut, iLength);
                }
            }
        }

        /// <summary>
        /// Compress or decompress file.
        /// </summary>
        /// <param name="sourceFile">Source file to be compressed or decompressed.
        /// </param>
        /// <param name="destFile">Destination file after processing.
        /// </param>
        private static void CompressFile(string sourceFile, string destFile)
        {
            // The whole file is loaded, compressed in memory and written out again through
            // CompressDecompressFile.
            CompressDecompressFile(sourceFile, destFile, CompressionMode.Compress);
        }

        /// <summary>
        /// Decompress file.
        /// </summary>
        /// <param name="sourceFile">Source file to be decompressed.
        /// </param>
        /// <param name="destFile">Destination file after processing.
        /// </param>
        private static void DecompressFile(string sourceFile, string destFile)
        {
            // Same path as compression, with the in-memory GZip step reversed.
            CompressDecompressFile(sourceFile, destFile, CompressionMode.Decompress);
        }
        #endregion

        #region Mix/Unmix Details
        /// <summary>
        /// The mix file.
        /// </summary>
        /// <param name="sourceFile">
        /// The source file.
        /// </param>
        /// <param name="targetFile">
        /// The target file.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="IV">
        /// The iv.
        /// </param>
        /// <returns>indicates MixFile Method succeded
        /// </returns>
        private static bool MixFile(string sourceFile, string targetFile, 
            byte[] key, byte[] IV)
        {
            bool result = false;

            // The encrypted output goes under a temporary name first. The rename over targetFile
            // happens only after both using blocks have closed and flushed the streams.
            string tmpName = GetTMPFileName(targetFile);
            using (FileStream plainFs = 
                new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream cryptyFs = 
                    new FileStream(tmpName, FileMode.Create, FileAccess.Write, FileShare.Write))
                {
                    // mix file
                    result = MixFile<FileStream>(plainFs, cryptyFs, key, IV);
                }
            }

            // The rename is done whatever value result holds; any existing targetFile is deleted
            // first.
            RemoveFile(tmpName, targetFile);

            return result;
        }

        /// <summary>
        /// The unmix file.
        /// </summary>
        /// <param name="sourceFile">
        /// The source file.
        /// </param>
        /// <param name="targetFile">
        /// The target file.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="IV">
        /// The iv.
        /// </param>
        /// <returns>indicates UnmixFile Method succeeded
        /// </returns>
        private static bool UnmixFile(string sourceFile, string targetFile, 
            byte[] key, byte[] IV)
        {
            bool result = false;

            // Same pattern as MixFile: the decrypted bytes are written under a free temporary name
            // and moved to targetFile once both streams are closed.
            string tmpName = GetTMPFileName(targetFile);
            using (FileStream cryptFs = 
                new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream plainFs = 
                    new FileStream(tmpName, FileMode.Create, FileAccess.Write, FileShare.Write))
                {
                    // unmix file                 
                    result = UnmixFile<FileStream>(cryptFs, plainFs, key, IV);                        
                }
            }

            // Any existing targetFile is replaced by the decrypted output.
            RemoveFile(tmpName, targetFile);

            return result;
        }

        /// <summary>
        /// Mix file into buffer.
        /// </summary>
        /// <param name="bufferIn">
        /// Source buffer to be processed.
        /// </param>
        /// <param name="bufferOut">
        /// Destination buffer processed.
        /// </param>
        /// <param name="key">Tripple DES Key.</param>
        /// <param name="IV">Tripple DES IV.</param>
        private static bool MixFile(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            // result stays false, and bufferOut keeps the caller's value, only when the generic
            // routine rejects its arguments.
            bool result = false;

            using (MemoryStream plainMs = new MemoryStream(bufferIn))
            {
                using (MemoryStream cryptMs = new MemoryStream())
                {
                    // mix file                 
                    result = MixFile<MemoryStream>(plainMs, cryptMs, key, IV);
                    if (result)
                    {
                        // ToArray returns only the bytes written, not the stream's spare capacity.
                        bufferOut = cryptMs.ToArray();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Unmix file into buffer.
        /// </summary>
        /// <param name="bufferIn">
        /// Source buffer to be processed.
        /// </param>
        /// <param name="bufferOut">
        /// Destination buffer processed.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="IV">
        /// The iv.
        /// </param>
        private static bool UnMixFile(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            // As in MixFile, bufferOut changes only when the generic routine reports success.
            bool result = false;

            using (MemoryStream cryptMs = new MemoryStream(bufferIn))
            {
                using (MemoryStream plainMs = new MemoryStream())
                {
                    // unmix file                 
                    result = UnmixFile<MemoryStream>(cryptMs, plainMs, key, IV);
                    if (result)
                    {
                        // The plain bytes of every block, or of the old-format data, are returned
                        // as one array.
                        bufferOut = plainMs.ToArray();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mix one block of file data.
        /// </summary>
        /// <param name="bufferIn">Plain file data.</param>
        /// <param name="bufferOut">Crypt file data.</param>
        /// <returns>Success(true),Failed(false).</returns>
        private static bool MixBlock(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            // A new CEncodeDecode instance is created for each block and disposed when the block
            // is finished.
            using (MemoryStream inputStream = new MemoryStream(bufferIn))
            {
                using (CEncodeDecode core = new CEncodeDecode())
                {
                    // get data into byte array
                    byte[] bufferConvert = new byte[inputStream.Length];
                    // The stream is rewound and its whole content is copied into an array of the
                    // same length as bufferIn, so a last block that was resized is encrypted at
                    // its shorter length.
                    inputStream.Seek(0, SeekOrigin.Begin);
                    inputStream.Read(bufferConvert, 0, bufferConvert.Length);

                    // mix file into memory stream
                    core.EncryptFile(bufferConvert, ref bufferOut, key, IV);
                    
                    // No path in this method returns false; any exception from EncryptFile is
                    // passed to the caller.
                    return true;
                }
            }
        }

        /// <summary>
        /// Unmix one block of file data from crypt block to plain block.
        /// </summary>
        /// <param name="bufferIn">Crypt file data.</param>
        /// <param name="bufferOut">Plain file data.</param>
        private static void UnmixBlock(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            // Decrypts one crypt block with a new CEncodeDecode instance. IsNewCryptFormat treats
            // an exception thrown here as the sign that the data is not in the new format.
            using (CEncodeDecode core = new CEncodeDecode())
            {
                core.DecryptFile(bufferIn, ref bufferOut, key, IV);
            }
        }

        /// <summary>
        /// The unmix block_ old.
        /// </summary>
        /// <param name="bufferIn">
        /// The buffer in.
        /// </param>
        /// <param name="bufferOut">
        /// The buffer out.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="IV">
        /// The iv.
        /// </param>
        private static void UnmixBlock_Old(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV)
        {
            // Used only for the old format, where the entire crypt stream is passed in as one
            // buffer instead of block by block.
            using (CEncodeDecode core = new CEncodeDecode())
            {
                core.DecryptFile_Old(bufferIn, ref bufferOut, key, IV);
            }
        }
        #endregion

        #region Private Help Methods
        /// <summary>
        /// The compress decompress file.
        /// </summary>
        /// <param name="sourceFile">
        /// The source file.
        /// </param>
        /// <param name="destFile">
        /// The dest file.
        /// </param>
        /// <param name="mode">
        /// The mode.
        /// </param>
        private static void CompressDecompressFile(string sourceFile, string destFile, CompressionMode mode)
        {
            // The result is written to a temporary name derived from destFile and moved over
            // destFile at the end, after the source stream is closed.
            string tmpName = GetTMPFileName(destFile);
            using (FileStream sourceFs = 
                new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The whole source file is read into one array, so memory use grows with file
                // size. A single Read call is relied on to fill the array.
                byte[] bufferIn = new byte[sourceFs.Length];
                byte[] bufferOut = new byte[0];

                sourceFs.Read(bufferIn, 0, bufferIn.Length);

                // CompressionMode has only these two values, so exactly one branch replaces the
                // empty bufferOut.
                switch (mode)
                {
                    case CompressionMode.Decompress:
                        {
                            DecompressFile(bufferIn, ref bufferOut);
                            break;
                        }

                    case CompressionMode.Compress:
                        {
                            CompressFile(bufferIn, ref bufferOut);
                            break;
                        }
                }

                using (FileStream destFs = 
                    new FileStream(tmpName, FileMode.Create, FileAccess.Write, FileShare.Write))
                {
                    // The full processed array is written in one call.
                    destFs.Write(bufferOut, 0, bufferOut.Length);
                }
            }

            // RemoveFile deletes any existing destFile and moves the temporary file into its
            // place.
            RemoveFile(tmpName, destFile);
        }

        /// <summary>
        /// Mix file into stream.
        /// </summary>
        /// <typeparam name="T">
        /// Generics Type.
        /// </typeparam>
        /// <param name="plainStream">
        /// Source stream to be processed.
        /// </param>
        /// <param name="cryptyStream">
        /// Destination stream processed.
        /// </param>
        /// <returns>
        /// Success true, otherwise false.
        /// </returns>
        private static bool MixFile<T>(T plainStream, T cryptyStream, byte[] key, byte[] IV)
        {
            // Both arguments must be Streams. For anything else the as cast yields null, and the
            // method returns false without touching either argument.
            Stream plainFs = plainStream as Stream;
            Stream cryptyFs = cryptyStream as Stream;

            // if the stream is null, return false
            if ((null == plainFs) || (null == cryptyFs))
            {
                return false;
            }

            // define some local variables
            int iAccuLength = 0;

            // bufferIn holds one plain block. bufferOut is passed to MixBlock by reference for
            // every block and is written out at whatever length it has afterwards.
            byte[] bufferIn = new byte[PlainTexBlockSize];
            byte[] bufferOut = new byte[CryptTextBlockSize];

            // define a boolian variable indicating 
            // the first record is read or not.
            bool firstReadFlag = true;

            int realReadLen = 0;

            // read the file data on condition that 
            // all the data is read out already
            while (iAccuLength < plainFs.Length + HeaderBytesLen)
            {
                // write the length of the original file to the file 
                if (firstReadFlag)
                {
                    // wite the file length to the plain buffer
                    Array.Copy(BitConverter.GetBytes((Int32)plainFs.Length), bufferIn, FileLengthBytesLen);

                    // The first block reserves HeaderBytesLen bytes. The plain length is stored as
                    // a 4-byte Int32 at offset 0, bytes 4 to 63 stay zero from the new array, and
                    // file data starts at offset 64.
                    realReadLen = plainFs.Read(bufferIn, HeaderBytesLen, bufferIn.Length - HeaderBytesLen);
                    // The header counts toward the block and toward iAccuLength, which is why the
                    // loop runs until plainFs.Length + HeaderBytesLen bytes are covered. For a
                    // 100-byte input, one 164-byte block is built and iAccuLength reaches 164,
                    // which ends the loop.
                    realReadLen += HeaderBytesLen;
                    firstReadFlag = false;
                }
                else
                {
                    // Later blocks carry no header and are filled from offset 0 with up to
                    // PlainTexBlockSize bytes.
                    realReadLen = plainFs.Read(bufferIn, 0, bufferIn.Length);
                }

                if (realReadLen != bufferIn.Length)
                {
                    // A short read, normally in the final block, shrinks the array so that only
                    // real data is encrypted. For example, a 524225-byte input gives a full first
                    // block of 524288 bytes (64 header plus 524224 data) and a second block
                    // resized to 1 byte.
                    Array.Resize(ref bufferIn, realReadLen);
                }

                // mix one block of the file
                MixBlock(bufferIn, ref bufferOut, key, IV);

                // write to the crypt file
                cryptyFs.Write(bufferOut, 0, bufferOut.Length);

                // add to the accumlenghth
                iAccuLength += realReadLen;
            }

            // An empty input still produces one 64-byte block that holds only the header, because
            // 0 < 0 + 64 enters the loop once.
            return true;
        }

        /// <summary>
        /// Unmix from crypt stream to plain stream.
        /// </summary>
        /// <typeparam name="T">
        /// Generics Type.
        /// </typeparam>
        /// <param name="cryptStream">
        /// Source stream to be processed.
        /// </param>
        /// <param name="plainStream">
        /// Destination stream processed.
        /// </param>
        /// <returns>
        /// True successful, otherwise failed.
        /// </returns>
        private static bool UnmixFile<T>(T cryptStream, T plainStream, byte[] key, byte[] IV)
        {
            // Same Stream check as MixFile<T>: arguments that are not streams return false before
            // anything is read.
            Stream cryptyFs = cryptStream as Stream;
            Stream plainFs = plainStream as Stream;

            // if the stream is null, return false
            if ((null == plainFs) || (null == cryptyFs))
            {
                return false;
            }

            int iAccuLength = 0;

            // bufferIn is sized for one crypt block, which is the size the reader expects each
            // full 524288-byte plain block to have after encryption: 8 bytes more.
            byte[] bufferIn = new byte[CryptTextBlockSize];
            byte[] bufferOut = new byte[CryptTextBlockSize];
            
            // read the file data
            int nCryptFileRealReadLen = cryptyFs.Read(bufferIn, 0, bufferIn.Length);
            // A crypt stream shorter than one full block, as with any single-block file, gives a
            // short read, and the array is shrunk to the bytes actually read.
            if (CryptTextBlockSize != nCryptFileRealReadLen)
            {
                Array.Resize(ref bufferIn, nCryptFileRealReadLen);
            }

            int nFilePlainLength = 0;
            // The first block is decrypted once here. On success bufferOut already holds its plain
            // bytes and nFilePlainLength holds the length from the header, and the branch below
            // uses both without decrypting the block again.
            bool isNewCryptFormat = IsNewCryptFormat(
                (int)cryptyFs.Length,bufferIn, key, IV, ref bufferOut, ref iAccuLength, ref nFilePlainLength);
            // lengthRemaining counts the plain data bytes still to write; the header is not
            // included.
            int lengthRemaining = nFilePlainLength;

            if(isNewCryptFormat)
            {
                // read first data block

                nCryptFileRealReadLen = 0;

                // write the data to the buffer in new Crypt format
                int blockLength = Math.Min(PlainTexBlockSize - HeaderBytesLen, lengthRemaining);

                // The first block holds at most 524224 data bytes because its first 64 bytes are
                // the header. For a 100-byte file, blockLength is 100 and lengthRemaining becomes
                // 0, so the loop is skipped.
                lengthRemaining -= blockLength;
                plainFs.Write(bufferOut, HeaderBytesLen, blockLength);

                // Each further crypt block yields up to PlainTexBlockSize plain bytes. The loop
                // stops when the length from the header is used up, not at the end of the stream.
                while (lengthRemaining > 0)
                {
                    // read file 
                    nCryptFileRealReadLen = cryptyFs.Read(bufferIn, 0, bufferIn.Length);

                    if (CryptTextBlockSize != nCryptFileRealReadLen)
                    {
                        Array.Resize(ref bufferIn, nCryptFileRealReadLen);
                    }

                    // write the mix block to the plain block
                    UnmixBlock(bufferIn, ref bufferOut, key, IV);

                    // Clamping to lengthRemaining drops any bytes in the final block beyond the
                    // recorded length.
                    blockLength = Math.Min(PlainTexBlockSize, lengthRemaining);
                    lengthRemaining -= blockLength;
                    plainFs.Write(bufferOut, 0, blockLength);
                }
            }
            // A separate if rather than an else; it runs only when the first block could not be
            // decrypted or its header failed the length test.
            if (!isNewCryptFormat)
            {                
                // Both streams are rewound because the format test already consumed the first
                // block. Nothing has been written to the plain side at this point.
                cryptyFs.Seek(0, SeekOrigin.Begin);
                plainFs.Seek(0, SeekOrigin.Begin);

                //OLD Crypt Format with no Length-Header force to read the whole FILE!!!

                bufferIn = new byte[cryptyFs.Length];
                // The whole crypt stream is read in one call into an array of its full length; a
                // short read is treated as an error.
                if (bufferIn.Length != cryptyFs.Read(bufferIn, 0, bufferIn.Length))
                {
                    throw new Exception("Error happened when read file!");
                }

                bufferOut = new byte[0];
                // The old format is decrypted as one unit and its entire result is written,
                // because it carries no length header to trim by.
                UnmixBlock_Old(bufferIn, ref bufferOut, key, IV);

                plainFs.Write(bufferOut, 0, bufferOut.Length);                
            }

            // True is returned for both formats; decryption errors in later blocks or in the
            // old-format path are passed to the caller as exceptions.
            return true;
        }

        /// <summary>
        /// Get tmp name based on referenced name.
        /// </summary>
        /// <param name="refName">Reference name.
        /// </param>
        /// <returns>Tmp file name.
        /// </returns>
        private static string GetTMPFileName(string refName)
        {
            string tmpName = string.Empty;
            int iCount = 0;

            while (true)
            {
                // Each candidate is refName, then a counter, then ".tmp", then refName's
                // extension. For example, "out.bin" gives "out.bin0.tmp.bin" and then
                // "out.bin1.tmp.bin", and "data" gives "data0.tmp".
                tmpName = refName + iCount + TmpFileName + Path.GetExtension(refName);
                // Only existence is checked and nothing is created, so two calls made before
                // either temporary file exists return the same name.
                if (!File.Exists(tmpName))
                {
                    break;
                }

                iCount++;
            }

            return tmpName;
        }

        /// <summary>
        /// The check whether this is sequence or not.
        /// </summary>
        /// <param name="fileLength">
        /// The file Length.
        /// </param>
        /// <param name="firstBuffer">
        /// The first buffer.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="IV">
        /// The iv.
        /// </param>
        private static bool IsNewCryptFormat(int fileLength, byte[] firstBuffer, byte[] key, byte[] IV, ref byte[] firstBlockBuffer, 
            ref int readedBytesLength, ref int nFilePlainLength)
        {
            try
            {
                // An exception during decryption means the data cannot be in the new format, so
                // false is returned instead of rethrowing.
                UnmixBlock(firstBuffer, ref firstBlockBuffer, key, IV);
            }
            catch
            {
                return false;
            }

            byte[] lengthBuffer = new byte[FileLengthBytesLen];
            // The plain length is the first 4 bytes of the decrypted header, read back with
            // BitConverter in the same byte order MixFile<T> used to write it.
            Array.Copy(firstBlockBuffer, lengthBuffer, FileLengthBytesLen);

            int nIndicatedLen = BitConverter.ToInt32(lengthBuffer, 0);
            // The crypt bytes consumed so far are passed back to the caller's iAccuLength.
            readedBytesLength = firstBuffer.Length;
            nFilePlainLength = nIndicatedLen;

            // nAdds is the size growth of every block except the last, at 8 bytes each, because
            // (length + 63) / 524288 counts the blocks after the first. For 100 plain bytes nAdds
            // is 0; for 524225 plain bytes it is 8.
            int nAdds = ((nIndicatedLen + HeaderBytesLen - 1) / PlainTexBlockSize) * CryptMoreThanPlainSize;

            // The crypt length must be greater than header plus data plus nAdds and at most that
            // sum plus 8. For 100 plain bytes the stream must be 165 to 172 bytes long; any other
            // length rejects the decoded header.
            if (nIndicatedLen + HeaderBytesLen + nAdds < fileLength &&
                    nIndicatedLen + HeaderBytesLen + nAdds + CryptMoreThanPlainSize >= fileLength)
            {
                // documented format is analyzed
                return true;
            }

            return false;
        }
        #endregion

        #region IO functions
        /// <summary>
        /// The safe delete file.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        private static void SafeDeleteFile(string fileName)
        {
            // Does nothing when the file is absent.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// The remove file.
        /// </summary>
        /// <param name="oldFileName">
        /// The old file name.
        /// </param>
        /// <param name="newFileName">
        /// The new file name.
        /// </param>
        private static void RemoveFile(string oldFileName, string newFileName)
        {
            // Nothing happens when the source file is missing, so the new name is replaced only
            // when there is a file to take its place.
            if (File.Exists(oldFileName))
            {
                // File.Move throws if the destination exists, so any existing newFileName is
                // deleted first.
                if (File.Exists(newFileName))
                {
                    File.Delete(newFileName);
                }

                File.Move(oldFileName, newFileName);

                File.Delete(oldFileName);
            }
        }

        /// <summary>
        /// Input:Stream, Output byte[]
        /// OrigianlSize * 10 allocated
        /// copied to buffer.
        /// </summary>
        /// <param name="stream"></param>
        private static int DecompressFromStream(Stream stream, int length, out byte[] buffer)
        {
            // buffer starts at the caller's estimate and is replaced by larger copies as needed.
            // The return value, not buffer.Length, gives the number of valid bytes.
            buffer = new byte[length];

            byte[] readBuff = new byte[100];
            
            int iByteRead = 0; // Number of Bytes Read
            int iTotalRead = 0; // Number of Bytes Read

            while (true)
            {
                // Reads up to 100 decompressed bytes at a time; a return of 0 marks the end of the
                // GZip data.
                iByteRead = stream.Read(readBuff, 0, 100);
                if (iByteRead == 0)
                {
                    break;
                }

                Array.Copy(readBuff, 0, buffer, iTotalRead, iByteRead);

                iTotalRead += iByteRead;

                // Growth is triggered before the next 100-byte read could run past the end. With
                // length 2000, once iTotalRead reaches 1900 the content is moved into a new
                // 4000-byte array.
                if (iTotalRead + 100 >= length)
                {
                    byte[] temp = new byte[length];
                    Array.Copy(buffer, temp, length);

                    // The old content is copied through temp into the doubled array, and length is
                    // then updated so later checks use the new size.
                    buffer = new byte[length * 2];
                    Array.Copy(temp, buffer, length);

                    length = length * 2;
                }

            }
            return iTotalRead;
        }
        #endregion

        #region CDO Encrypt Decrypt Routines 
        /// <summary>
        /// Encrypt the Data passed to a stream and return a byte buffer.
        /// </summary>
        /// <param name="data">Data to be encrypted.</param>
        /// <param name="desKey">key for encryption.</param>
        /// <param name="desIV">IV for encryption.</param>
        /// <returns>Encrypted byte buffer.</returns>
        public static byte[] EncryptData(byte[] data, byte[] desKey, byte[] desIV)
        {
            // create a crypto stream with the data
            // retrieve the data in SecureData format.
            byte[] b_CryptoStream = null;
            // The locals start as null so the finally block can tell which objects were actually
            // created.
            MemoryStream memStream = null;
            TripleDESCryptoServiceProvider cryptoService = null;
            CryptoStream encStream = null;
            bool fastReturn = false; // prevent excution of the final block in case of returning from try
            try
            {
                // A missing data, key or IV array raises a CSecureException carrying 2388 before
                // any crypto object is created.
                if (data == null || desKey == null || desIV == null)
                {
                    throw new CSecureException(2388, "Secure", "EncryptData", Environment.StackTrace.ToString());
                }

                // encrypt the data.
                memStream = new MemoryStream();
                cryptoService = new TripleDESCryptoServiceProvider();
                encStream = new CryptoStream(memStream,
                cryptoService.CreateEncryptor(desKey, desIV),
                CryptoStreamMode.Write);

                // write the buffer to the encrypt stream
                encStream.Write(data, 0, data.Length);
                // Closing the CryptoStream writes the final padded block and also closes
                // memStream. MemoryStream.ToArray still returns the data after the stream is
                // closed.
                encStream.Close();

                b_CryptoStream = memStream.ToArray();
            }
            catch (CSecureException)
            {
                // A CSecureException, including the one for null arguments above, is passed on
                // unchanged.
                throw;
            }
            catch (Exception exp)
            {
                // For other exceptions, 2389 and a pipe are put in front of Source unless
                // CSecureException.CheckErrorIDExsists returns true; the exception is then passed
                // to CSecureException.Rethrow.
                if (!CSecureException.CheckErrorIDExsists(exp))
                {
                    exp.Source = ((UInt32)2389).ToString() + "|" + exp.Source;
                }
                CSecureException.Rethrow(exp);
            }
            finally
            {
                // Cleanup runs on every path and disposes whatever was created.
                if (cryptoService != null)
                {
                    cryptoService.Dispose();
                }
                if (encStream != null && !fastReturn) encStream.Close();
                if (memStream != null)
                {
                    memStream.Close();
                }
            }
            // With the provider's default PKCS7 padding, the ciphertext is the input rounded up to
            // the next multiple of 8 bytes; for example, 16 bytes in gives 24 bytes out.
            return b_CryptoStream;
        }

        /// <summary>
        /// Decrypt the Data passed to a stream and return a byte buffer.
        /// </summary>
        /// <param name="data">Data to be decrypted.</param>
        /// <param name="desKey">key for decryption.</param>
        /// <param name="desIV">IV for decryption.</param>
        /// <returns>Decrypted byte buffer.</returns>
        public static byte[] DecryptData(byte[] data, byte[] desKey, byte[] desIV)
        {
            // create a crypto stream with the data and retrieve
            // the decrypted data in array
            byte[] b_CryptoStream = null;
            MemoryStream memStream = null;
            TripleDESCryptoServiceProvider cryptoService = null;
            CryptoStream decStream = null;
            bool fastReturn = false; // prevent excution of the final block in case of returning from try
            try
            {
                // The same null check as EncryptData, with the same 2388 value.
                if (data == null || desKey == null || desIV == null)
                {
                    throw new CSecureException(2388, "Secure", "DecryptData", Environment.StackTrace.ToString());
                }

                // decrypt the data
                memStream = new MemoryStream();
                cryptoService = new TripleDESCryptoServiceProvider();
                decStream = new CryptoStream(memStream,
                cryptoService.CreateDecryptor(desKey, desIV),
                CryptoStreamMode.Write);

                // Padding is checked and removed when the stream is closed on the next line, so a
                // wrong key, a wrong IV or damaged data usually fails there and is handled by the
                // general catch.
                decStream.Write(data, 0, data.Length);
                decStream.Close();
                // fastReturn records that decStream is already closed, so the finally block does
                // not close it again.
                fastReturn = true;

                // For the 24-byte ciphertext of a 16-byte input, these are the original 16 bytes.
                b_CryptoStream = memStream.ToArray();
            }
            catch (CSecureException)
            {
                throw;
            }
            catch (Exception exp)
            {
                // The same Source tagging as in EncryptData, with 2390.
                if (!CSecureException.CheckErrorIDExsists(exp))
                {
                    exp.Source = ((UInt32)2390).ToString() + "|" + exp.Source;
                }
                CSecureException.Rethrow(exp);
            }
            finally
            {
                if (cryptoService != null)
                {
                    cryptoService.Dispose();
                }
                if (decStream != null && !fastReturn) decStream.Close();
                if (memStream != null)
                {
                    memStream.Close();
                }
            }

            // return the decrypted data
            return b_CryptoStream;
        }
        #endregion

    }
}
