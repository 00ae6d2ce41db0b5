using System;
using System.Runtime.Serialization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using BL.Constructor.Interface;
using CommonServiceLocator;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement;

internal class FileEncryptor : FileCryptographyBase, IFileEncryptor
{
    public FileEncryptor():base()
    {
            
    }

    // Encrypt saving file.
    public void EncryptBinaryFile(byte[] byteBuffer, string filePathName)
    {
        using (DESCryptoServiceProvider descsp = new DESCryptoServiceProvider())
        {
            // use the old key and VI in this encrypt function
            descsp.Key = System.Text.Encoding.ASCII.GetBytes(FileCryptographyConstants.ConfigCryptoKey);
            // DES takes an 8-byte key and IV, so both strings must encode to exactly 8 ASCII bytes
            // or the setters throw.
            descsp.IV = System.Text.Encoding.ASCII.GetBytes(FileCryptographyConstants.ConfigCryptoVI);

            using (var resultStream = new MemoryStream())
            {
                using (CryptoStream crStream = new CryptoStream(resultStream, descsp.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    EncryptByteArray(byteBuffer, crStream);
                }
                // ToArray is read only after the CryptoStream using block ends, because disposal
                // writes the final padded block into resultStream.
                byte[] resultByte = resultStream.ToArray();
                // Add legacy copyright header for COW v178 and higher versions
                byte[] headerResultByte = CopyrightHandler.AddCopyRightHeader(resultByte);
                try
                {
                    System.IO.File.WriteAllBytes(filePathName, headerResultByte);
                }
                catch (Exception ex)
                {
                    // For this one HResult the partly written file is deleted and a
                    // LegacyCommonException with WRITE_UNAUTHORIZED is thrown. Any other failure
                    // is rethrown unchanged.
                    if (ex.HResult == -2147024784)
                    {
                        System.IO.File.Delete(filePathName);
                        throw new LegacyCommonException(CommonErrorCode.WRITE_UNAUTHORIZED);
                    }
                    throw;
                }
            }
        }
    }

    public void EncryptByteArray(byte[] byteBuffer, CryptoStream crStream)
    {
        // In Upgrade mode the raw bytes are encrypted as they are. In every other mode they are
        // gzip-compressed first, so the two modes produce different plaintext inside the
        // ciphertext.
        if (RuntimeInfo.OperationMode == OperationMode.Upgrade)
        {
            crStream.Write(byteBuffer, 0, byteBuffer.Length);
        }
        else
        {
            // Disposing the GZipStream writes the gzip trailer and, since leaveOpen is not set,
            // also closes crStream, which flushes the final cipher block.
            using (var gStream = new GZipStream(crStream, CompressionMode.Compress))
            {
                gStream.Write(byteBuffer, 0, byteBuffer.Length);
            }
        }
    }

    public byte[] EncryptXctbFile(byte[] xctbArchiveHeaderBytes, byte[] xctbArchiveBytes, byte[] ivBytes,
         byte[] archiveProtectionPass)
    {
        byte[] encryptedDataBytes = null;
        // Cryptology XCTB file data bytes which includes config file, resource files, and images etc. Only valid from v17.8
        using (var cryptoCng = new System.Security.Cryptography.AesCng
               {
                   // Generated from IV and archive password
                   Key = ComputeAesEncryptionKey(ivBytes, archiveProtectionPass),
                   IV = ivBytes
               })
        {
            using (var resultStream = new MemoryStream())
            {
                using (CryptoStream crStream = new CryptoStream(resultStream, cryptoCng.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    EncryptByteArray(xctbArchiveBytes, crStream);
                }
                encryptedDataBytes = resultStream.ToArray();
            }
        }   
        // The output is the header followed by the ciphertext. For example, a 40-byte header with
        // 48 ciphertext bytes gives 88 bytes, and the ciphertext starts at offset 40.
        return CombineTwoByteArrays(xctbArchiveHeaderBytes, encryptedDataBytes);
    }

    private byte[] CombineTwoByteArrays(byte[] arr1, byte[] arr2)
    {
        // A null array throws here. Empty arrays are allowed, so an empty arr1 simply yields a
        // copy of arr2.
        byte[] rv = new byte[arr1.Length + arr2.Length];
        System.Buffer.BlockCopy(arr1, 0, rv, 0, arr1.Length);
        System.Buffer.BlockCopy(arr2, 0, rv, arr1.Length, arr2.Length);
        return rv;
    }

    /// <summary>
    /// generate 16 bytes IV
    /// </summary>
    public byte[] GetAesCngIvBytes()
    {
        var cryptoCng = new AesCng();
        cryptoCng.GenerateIV();
        byte[] ivBytes = cryptoCng.IV;
        return ivBytes;
    }

    /// <summary>
    /// Convert and encode archive header and metadata to bytes
    /// </summary>
    public (byte[] header, byte[] metadata) ConvertArchivePartsToBytes(byte[] ivBytes, MatrixRadio radio,
        string keyViewPassword, bool isArchiveProtectionEnabled)
    {
        // The header records protection as one letter: "u" when enabled, "d" otherwise.
        string archiveProtectionEnabledFlag = isArchiveProtectionEnabled ? "u" : "d";
        IBinaryFileHeaderHandler binaryFileHeaderHandlerV4 = new BinaryFileHeaderHandlerV4Factory().Create();

        byte[] radioMetadataByte;
        // Serialization uses the runtime type of radio, so a subclass is written with its own data
        // contract.
        var serializer = DtoSerializers.DataContractSerializer(radio.GetType(), null);
        using (var ms = new MemoryStream())
        {
            serializer.WriteObject(ms, radio);
            radioMetadataByte = ms.ToArray();
        }

        var sha = SHA256.Create();
        // The SHA-256 digest is 32 bytes, which becomes 44 Base64 characters. It is stored in the
        // metadata as a hash of the serialized radio bytes appended after it.
        byte[] hashBytes = sha.ComputeHash(radioMetadataByte);
        string hashString = Convert.ToBase64String(hashBytes);
        byte[] metadataByte = binaryFileHeaderHandlerV4.GenerateMetadata(hashString, keyViewPassword);
        // The metadata layout is the generated metadata bytes followed by the serialized radio.
        byte[] metadataResultByte = CombineTwoByteArrays(metadataByte, radioMetadataByte);
        // The IV goes into the header as Base64. For example, 16 IV bytes become a 24-character
        // string, so the header carries the IV that the AES key is computed from.
        string ivBytesString = Convert.ToBase64String(ivBytes);
        byte[] headerBytes = binaryFileHeaderHandlerV4.GenerateHeader(ivBytesString, archiveProtectionEnabledFlag);

        return (header: headerBytes, metadata: metadataResultByte);
    }
}
