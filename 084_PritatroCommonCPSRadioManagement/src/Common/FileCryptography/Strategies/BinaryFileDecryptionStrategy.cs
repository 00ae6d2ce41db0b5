/*
 * Decrypts a binary configuration file with DES, using a key and IV from
 * FileCryptographyConstants, and decompresses it as well when the extension is .ctb2 or .dbn. A
 * header handler chosen from the decrypted bytes then supplies the data model version and the
 * payload. When no handler matches, the whole decrypted buffer is returned without a version.
 * Header failures are rethrown as LegacyCommonException with the BinaryFile code.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.FileCryptography.Strategies
{
    internal class BinaryFileDecryptionStrategy : FileCryptographyBase, IDecryptionStrategy
    {
        public BinaryFileDecryptionStrategy()
        {

        }

        public DecryptResult Decrypt(byte[] encryptedBytes, string filePathName)
        {
            /*
             * Note:
             * The parsing steps are handled here to reduce peak memory usage.
             * 
             * Algorithm steps:
             * decryption -> decompression -> copy bytes twice
            */
            DecryptResult result;
            using (DESCryptoServiceProvider desCryptic = new DESCryptoServiceProvider())
            {
                using (MemoryStream msDecrypt = new MemoryStream(encryptedBytes))
                {
                    /*
                     * For Backward Compatibility
                     * 
                     * Older configs are encrypted with "DES" algorithm and have limited key strength
                     * Valid ranges Key Strength: 8 to 8 in steps of 0
                     * Key and IV are hard coded to backward compatible Old configs
                    */
                    desCryptic.Key = System.Text.Encoding.ASCII.GetBytes(FileCryptographyConstants.ConfigCryptoKey);
                    desCryptic.IV = System.Text.Encoding.ASCII.GetBytes(FileCryptographyConstants.ConfigCryptoVI);

                    using (var csDecrypt = new CryptoStream(msDecrypt, desCryptic.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        // Sized to the ciphertext length, which DES padding makes at least as long
                        // as the plaintext; it is passed by ref so the decompressing helper can
                        // replace it.
                        byte[] byteBufferDecrypted = new byte[msDecrypt.Length];

                        // Check if it's a compressed file (.dbn too: FileEncryptor compresses the exported configurations)
                        string strExtension = Path.GetExtension(filePathName).ToLowerInvariant();
                        // The extension is lower-cased first, so "CFG.DBN" takes the decompression
                        // path too.
                        if (strExtension == ".ctb2" || strExtension == ".dbn")
                        {
                            DecryptDecompressedByteArray(ref byteBufferDecrypted, csDecrypt);
                        }
                        else
                        {
                            DecryptByteArray(ref byteBufferDecrypted, csDecrypt);
                        }

                        // The handler is chosen by content, not by extension; a null result means
                        // the bytes carry no recognised header.
                        var extractedBinaryFileHeaderHandler = BinaryFileHeaderHandlerList.GetHandler(byteBufferDecrypted);
                        if (extractedBinaryFileHeaderHandler != null)
                        {
                            try
                            {
                                // RevisedByteBuffer is read only after DecryptHeader has run on
                                // this same buffer.
                                BinaryFileHeader transferHeaderOutput = extractedBinaryFileHeaderHandler.DecryptHeader(byteBufferDecrypted);
                                result = new DecryptResult()
                                {
                                    Version = transferHeaderOutput.DataModelVersion,
                                    DecryptedBytes = ToolsUtility.byteCut(extractedBinaryFileHeaderHandler.RevisedByteBuffer, 0)
                                };
                            }
                            catch (Exception ex)
                            {
                                throw new LegacyCommonException(CommonErrorCode.BinaryFile, ex);
                            }
                        }
                        else
                        {
                            // byteCut receives a separate copy of the buffer; Version is left at
                            // its default on this path.
                            byte[] backup = new byte[byteBufferDecrypted.Length];
                            Buffer.BlockCopy(byteBufferDecrypted, 0, backup, 0, byteBufferDecrypted.Length);
                            result = new DecryptResult()
                            {
                                DecryptedBytes = ToolsUtility.byteCut(backup, 0)
                            };
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the buffer with a single Read, and any bytes beyond the decrypted data stay zero.
        /// Disposing the BinaryReader also closes the CryptoStream, so nothing may read from that
        /// stream afterwards.
        /// </summary>
        private void DecryptByteArray(ref byte[] byteBuffer, CryptoStream crStream)
        {
            // extract encrypted bytes into a byte array
            using (var reader = new BinaryReader(crStream))
            {
                reader.Read(byteBuffer, 0, byteBuffer.Length);
            }
        }
    }
}
