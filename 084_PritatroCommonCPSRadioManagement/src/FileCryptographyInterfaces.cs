/*
 * Contracts of the archive file cryptography. Header handlers recognise one archive format and
 * read or write its header and metadata. A factory creates single handlers, and a list supplies
 * all of them. Encryptor, decryptor, validation and decryption-strategy roles work on the archive
 * bytes.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Reads and writes the header (and, from V4 on, the metadata) of one archive format.
    /// </summary>
    internal interface IBinaryFileHeaderHandler
    {
        Guid Identifier { get; }

        /// <summary>
        /// The bytes after the header, set by DecryptHeader.
        /// </summary>
        byte[] RevisedByteBuffer { get; }

        /// <summary>
        /// Takes the raw buffer, so a caller can test each handler from
        /// IBinaryFileHeaderHandlerList against the same bytes.
        /// </summary>
        bool IsMatch(byte[] byteBuffer);

        /// <summary>
        /// Both the IV string and the protection type are optional and default to null.
        /// </summary>
        byte[] GenerateHeader(string ivString = null, string protectType = null);

        BinaryFileHeader DecryptHeader(byte[] byteBuffer);

        byte[] GenerateMetadata(string hash, string keyViewPassword);

        /// <summary>
        /// Returns the metadata and hands back the bytes after it through the out parameter, much
        /// as DecryptHeader leaves them in RevisedByteBuffer.
        /// </summary>
        XctbArchiveMetadata DecryptMetadata(byte[] byteBuffer, out byte[] revisedByteBuffer);
    }

    internal interface IBinaryFileHeaderHandlerFactory
    {
        IBinaryFileHeaderHandler Create();
    }

    internal interface IBinaryFileHeaderHandlerList
    {
        List<IBinaryFileHeaderHandler> GetHandlers();
    }

    /// <summary>
    /// Checks that an archive kept in EncryptedBytesStore opens with the given password hash.
    /// </summary>
    public interface IDecryptionValidation
    {
        /// <summary>
        /// Works on a stored archive known by storeId, not on a file path like IFileDecryptor.
        /// </summary>
        bool ValidateDecryption(byte[] archivePasswordHashByte, Guid storeId);
    }

    internal interface IFileDecryptor
    {
        /// <summary>
        /// The archive password is optional and defaults to null.
        /// </summary>
        DecryptResult DecryptBinaryFile(string filePathName, byte[] archivePasswordBytes = null);

        bool IsXctbFile(string filePath);
    }

    internal interface IFileEncryptor
    {
        void EncryptBinaryFile(byte[] byteBuffer, string filePathName);

        /// <summary>
        /// The IV is passed separately from the header and archive bytes, and GetAesCngIvBytes is
        /// the member here that yields IV bytes.
        /// </summary>
        byte[] EncryptXctbFile(byte[] xctbArchiveHeaderBytes, byte[] xctbArchiveBytes, byte[] ivBytes, byte[] archiveProtectionPass);

        byte[] GetAesCngIvBytes();

        (byte[] header, byte[] metadata) ConvertArchivePartsToBytes(byte[] ivBytes, MatrixRadio radio, string keyViewPassword, bool isArchiveProtectionEnabled);
    }
}

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.FileCryptography.Strategies
{
    using System;

    internal interface IDecryptionStrategy
    {
        /// <summary>
        /// Receives the file path as well as the bytes, so a strategy can use it in its result.
        /// </summary>
        DecryptResult Decrypt(byte[] encryptedBytes, string filePathName);
    }

    internal interface IArchivePasswordHash
    {
        /// <summary>
        /// Settable, so the hash can be given to a strategy before Decrypt is called.
        /// </summary>
        byte[] ArchivePasswordHash { get; set; }
    }
}
