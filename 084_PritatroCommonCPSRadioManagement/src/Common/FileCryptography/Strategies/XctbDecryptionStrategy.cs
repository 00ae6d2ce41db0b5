/*
 * Decrypts an .xctb archive. The V4 header handler parses the header, whose Stamp becomes the AES
 * IV, and the payload is then AES-decrypted, decompressed and split into metadata and
 * configuration bytes. Archives marked "u" while the protection feature flag is on need a password
 * hash, taken from a dialog in interactive mode or from ArchivePasswordHash otherwise. Their
 * encrypted bytes are parked in EncryptedBytesStore under a fresh id so ValidateDecryption can
 * test candidate hashes against them. Other archives use a key derived from the stamp alone. The
 * header handler instance is shared, and RevisedByteBuffer is read only after DecryptHeader on the
 * same bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Pritatro.Common;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.FileCryptography.Strategies
{
    internal class XctbDecryptionStrategy : FileCryptographyBase, IDecryptionStrategy, IDecryptionValidation, IArchivePasswordHash
    {
        private readonly IBinaryFileHeaderHandler _headerHandler;

        public byte[] ArchivePasswordHash { get; set; }

        public XctbDecryptionStrategy()
        {
            _headerHandler = new BinaryFileHeaderHandlerV4();
        }

        public DecryptResult Decrypt(byte[] encryptedBytes, string filePathName)
        {
            var result = new DecryptResult();
            byte[] retBuffer;
            using (AesCng aesCngCryptic = new AesCng())
            {
                if (!_headerHandler.IsMatch(encryptedBytes))
                {
                    throw new LegacyCommonException(CommonErrorCode.NotSupportedFile,
                        "Current file header handler does not support this kind of file.",
                        new Exception(_headerHandler.GetType().FullName));
                }

                var resultHeader = _headerHandler.DecryptHeader(encryptedBytes) as XctbArchiveHeader;
                // A header that parses but names another archive type is reported as a
                // configuration mismatch for this file.
                if (resultHeader.Type != "xctb")
                {
                    throw new Cps2Exception(Cps2ErrorCodes.configMismatchArchiveType, filePathName);
                }

                result.Version = resultHeader.DataModelVersion;
                byte[] stampByte = Convert.FromBase64String(resultHeader.Stamp);
                aesCngCryptic.IV = stampByte;

                // With the flag off, a "u" archive goes to the else branch, where
                // VerifyArchiveVersionSupported rejects it with RawArchiveTypeNotSupport.
                if (resultHeader.Protect == "u" &&
                    UserConfig.Settings.ArchiveProtectionFeatureFlagEnabled)
                {
                    VerifyArchiveVersionSupported(resultHeader, true);
                    CheckArchiveProtectionSupportForProduct(filePathName);
                    // The id is handed to the password context; the entry is removed once payload
                    // decryption ends, whether it succeeded or threw.
                    Guid storeId = EncryptedBytesStore.Add(encryptedBytes);

                    HandleUserInteractionAndSetAesKey(aesCngCryptic, stampByte, result, storeId);

                    try
                    {
                        result.XctbArchiveMetadata = DecryptPayload(_headerHandler, aesCngCryptic, _headerHandler.RevisedByteBuffer, out retBuffer);
                    }
                    catch (CryptographicException)
                    {
                        // A wrong password shows up as a failed decryption, so any
                        // CryptographicException here is reported with the invalid-password
                        // message.
                        throw new CryptographicException(Resources.InvalidArchivePassword);
                    }
                    finally
                    {
                        EncryptedBytesStore.Remove(storeId);
                    }
                }
                else
                {
                    VerifyArchiveVersionSupported(resultHeader);
                    aesCngCryptic.Key = ComputeAesEncryptionKey(stampByte);
                    result.XctbArchiveMetadata = DecryptPayload(_headerHandler, aesCngCryptic, _headerHandler.RevisedByteBuffer, out retBuffer);
                    // After a stamp-only decryption succeeds, interactive sessions set the
                    // protection button to DefaultProtected.
                    if (RuntimeInfo.OperationMode == OperationMode.Interactive)
                    {
                        InteractionFactory.InvokeFromBackgroundThread(interaction => interaction.ChangeArchiveProtectionButtonState(ArchiveProtectionState.DefaultProtected));
                    }
                }
            }
            result.DecryptedBytes = ToolsUtility.byteCut(retBuffer, 0);
            return result;
        }

        /// <summary>
        /// Fills result.ArchivePasswordHashByte before deriving the key from it. In interactive
        /// mode the dialog runs via InvokeFromBackgroundThread, and any status other than Succeeded
        /// aborts with OperationCanceledException. Non-interactive runs use the ArchivePasswordHash
        /// property as it was set.
        /// </summary>
        private void HandleUserInteractionAndSetAesKey(AesCng aesCngCryptic, byte[] stampByte, DecryptResult result, Guid storeId)
        {
            var archivePasswordContext = new ArchivePasswordContext(storeId);
            if (RuntimeInfo.OperationMode == OperationMode.Interactive)
            {
                InteractionFactory.InvokeFromBackgroundThread(interaction => interaction.ShowArchivePasswordDialog(archivePasswordContext));

                if (archivePasswordContext.Status != ArchiveOpenStatus.Succeeded)
                {
                    throw new OperationCanceledException();
                }

                result.ArchivePasswordHashByte = archivePasswordContext.ArchivePasswordHashByte;
            }
            else
            {
                result.ArchivePasswordHashByte = ArchivePasswordHash;
            }
            aesCngCryptic.Key = ComputeAesEncryptionKey(stampByte, result.ArchivePasswordHashByte);
        }

        /// <summary>
        /// The version pattern is not anchored, so any version containing "1." followed by at least
        /// one character passes, e.g. "1.0", while "2.0" fails. Protection "d" is always accepted
        /// and "u" only when acceptUserProtection is true; anything else throws.
        /// </summary>
        private static void VerifyArchiveVersionSupported(XctbArchiveHeader result, bool acceptUserProtection = false)
        {
            bool match = new Regex("1\\..+").IsMatch(result.Version)
                && (result.Protect == "d" ||
                (acceptUserProtection && result.Protect == "u"));

            if (!match)
            {
                throw new LegacyCommonException(CommonErrorCode.RawArchiveTypeNotSupport);
            }
        }

        /// <summary>
        /// When RuntimeInfo.CPSLite is set, a password-protected archive is refused with an error
        /// naming the file.
        /// </summary>
        private static void CheckArchiveProtectionSupportForProduct(string filepath)
        {
            if (RuntimeInfo.CPSLite)
            {
                throw new Cps2Exception(PcrCps2ErrorCodes.PasswordProtectedConfigNotAllowedAsAConfigForCPSLite, filepath);
            }
        }

        /// <summary>
        /// The decompression buffer starts at the encrypted payload length and is passed by ref so
        /// the helper can replace it. DecryptMetadata then returns the metadata and hands the
        /// remaining bytes out through retBuffer.
        /// </summary>
        private XctbArchiveMetadata DecryptPayload(IBinaryFileHeaderHandler handler, AesCng aesCng, byte[] revisedByteBuffer, out byte[] retBuffer)
        {
            using (var ms = new MemoryStream(revisedByteBuffer))
            {
                using (var cs = new CryptoStream(ms, aesCng.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    byte[] decompressedBytes = new byte[ms.Length];
                    DecryptDecompressedByteArray(ref decompressedBytes, cs);
                    return handler.DecryptMetadata(decompressedBytes, out retBuffer);
                }
            }
        }

        /// <summary>
        /// Tests a candidate password hash against the bytes stored under storeId by repeating the
        /// header parse and a full payload decryption. A CryptographicException, as from a wrong
        /// key, yields false. Other exceptions, including the unsupported-header
        /// LegacyCommonException, propagate to the caller.
        /// </summary>
        public bool ValidateDecryption(byte[] archivePasswordHashByte, Guid storeId)
        {
            try
            {
                using (var aesCngCryptic = new AesCng())
                {
                    var encryptedBytes = EncryptedBytesStore.GetData(storeId);

                    if (!_headerHandler.IsMatch(encryptedBytes))
                    {
                        throw new LegacyCommonException(CommonErrorCode.NotSupportedFile,
                            "Current file header handler does not support this kind of file.",
                            new CryptographicException(_headerHandler.GetType().FullName));
                    }

                    var resultHeader = _headerHandler.DecryptHeader(encryptedBytes) as XctbArchiveHeader;

                    byte[] stampByte = Convert.FromBase64String(resultHeader.Stamp);
                    aesCngCryptic.IV = stampByte;

                    aesCngCryptic.Key = ComputeAesEncryptionKey(stampByte, archivePasswordHashByte);

                    XctbArchiveMetadata archiveMetadata = DecryptPayload(_headerHandler, aesCngCryptic, _headerHandler.RevisedByteBuffer, out _);
                    return archiveMetadata is not null;
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
