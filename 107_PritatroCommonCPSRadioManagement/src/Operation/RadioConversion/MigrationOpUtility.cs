/*
 * Supports radio conversion by downloading archive and PBA files from the server into a local
 * per-type cache folder and turning an archive into a Radio entity. Cached files are named after
 * their server file UUID. A file is reused only when a hash code is given and the local copy's
 * SHA-256 matches it; otherwise it is deleted and downloaded again. The class also deletes single
 * files, clears a cache folder and builds configuration names. A single shared instance is exposed
 * through Instance.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Globalization;
using System.IO;

namespace Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion
{
    public class MigrationOpUtility : IMigrationOpUtility
    {
        public static MigrationOpUtility Instance { get; } = new MigrationOpUtility();
        /// <summary>
        /// The extension depends on the running PAC: MC750 gives "&lt;uuid&gt;.mc", Common gives
        /// "&lt;uuid&gt;.ctb", and any other PAC throws NotSupported before anything is downloaded.
        /// </summary>
        public string DownloadArchiveFile(Guid fileUuid, string hashCode)
        {
            string directoryPath = PrepareLocalFolder(FileType.Archive);
            string fileName = fileUuid.ToString();

            if (RuntimeInfo.PACIdentifier == PACIdentifier.MC750)
            {
                fileName = fileName + ".mc";
            }
            else if (RuntimeInfo.PACIdentifier == PACIdentifier.Common)
            {
                fileName = fileName + ".ctb";
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.NotSupported,
                    string.Format(CultureInfo.InvariantCulture, "PAC: {0}", RuntimeInfo.PACIdentifier));
            }

            return DownloadFile(fileUuid, directoryPath, fileName, hashCode);
        }

        public string DownloadPBAFile(Guid fileUuid, string hashCode)
        {
            string directoryPath = PrepareLocalFolder(FileType.PBA);
            string fileName = fileUuid.ToString() + ".xpba";

            return DownloadFile(fileUuid, directoryPath, fileName, hashCode);
        }

        /// <summary>
        /// Deletion errors are logged and swallowed, so callers cannot tell whether the file was
        /// removed.
        /// </summary>
        public void DeleteFile(string filePath)
        {
            // Try to delete the file from local.
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "Failed to delete the file");
            }
        }

        public string GenerateConfigurationName(string templateName)
        {
            // For example, template name "Basic" yields "Configuration(Template-Basic)".
            string configurationName = string.Format(CultureInfo.InvariantCulture, "Configuration(Template-{0})", templateName);
            return configurationName;
        }
        public Radio CreateConversionRadioByArchiveFile(ConvertTRadioInfo convertionInfo)
        {
            Radio radio = null;

            // Without an archive UUID nothing is downloaded and the method returns null.
            if (convertionInfo.ArchiveFileUuid != null)
            {
                string filePath = this.DownloadArchiveFile(convertionInfo.ArchiveFileUuid.Value, convertionInfo.ArchiveFileHashCode);
                ParseArchiveParameters para =
                    new ParseArchiveParameters
                    {
                        ArchiveFilePath = filePath,
                        LanguagePacksInDB = convertionInfo.LanguagePacksInDB
                    };
                radio = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).ParseArchiveForRadioConversion(para);
            }
            return radio;
        }

        /// <summary>
        /// The folder paths here repeat those built in PrepareLocalFolder and must stay in step
        /// with them. Only top-level files are deleted. An unknown file type is ignored, and the
        /// first deletion error stops the loop and is logged, not thrown.
        /// </summary>
        public void ClearLocalFolder(FileType fileType)
        {
            string directoryPath = "";
            if (fileType == FileType.Archive)
            {
                directoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Pritatro\\CommonCPS\\RMC", "ArchiveRepository");
            }
            else if (fileType == FileType.PBA)
            {
                directoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Pritatro\\CommonCPS\\RMC", "PBARepository");
            }
            else
            {
                return;
            }

            try
            {
                var directory = new DirectoryInfo(directoryPath);
                if (directory.Exists)
                {
                    FileInfo[] fileInfos = directory.GetFiles();
                    foreach (var fileInfo in fileInfos)
                    {
                        fileInfo.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "Failed to delete the file");
            }
        }

        /// <summary>
        /// An empty file is never hashed and counts as a mismatch, so DownloadFile fetches it
        /// again. The comparison is an exact string match against the server-side hash routine's
        /// output.
        /// </summary>
        private static bool CheckSHA256HashCodeMatch(string fileFullPath, string expectedHashCode)
        {
            bool retValue = false;
            using (FileStream fs = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read))
            {
                if (fs.Length > 0)
                {
                    string hashCodeSha256 = ServerAccessor.GetSha256HashCode(fs);
                    retValue = string.Equals(expectedHashCode, hashCodeSha256);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Resolves the cache folder for a file type and creates it if needed. Every failure,
        /// including the NotSupported thrown for an unknown type inside the try, is rethrown as
        /// DownfileToClientError.
        /// </summary>
        private static string PrepareLocalFolder(FileType fileType)
        {
            try
            {
                string subFolderName = "";
                if (fileType == FileType.Archive)
                {
                    subFolderName = "ArchiveRepository";
                }
                else if (fileType == FileType.PBA)
                {
                    subFolderName = "PBARepository";
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.NotSupported, string.Format(CultureInfo.InvariantCulture, "File Type: {0}", fileType));
                }

                string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Pritatro\\CommonCPS\\RMC", subFolderName);
                var directory = new DirectoryInfo(folderPath);
                if (!directory.Exists)
                {
                    directory.Create();
                }
                return folderPath;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.DownfileToClientError, ex);
            }
        }

        private static string DownloadFile(Guid fileUuid, string directoryPath, string fileNameWithSubffix, string hashCode)
        {
            try
            {
                string filePath = Path.Combine(directoryPath, fileNameWithSubffix);
                bool needDownload = true;
                // With no hash code the local copy cannot be verified, so needDownload stays true
                // and the file is always fetched again.
                if (!string.IsNullOrEmpty(hashCode) && File.Exists(filePath))
                {
                    // When the local file is not matched with the hashCode, need download it again
                    needDownload = !CheckSHA256HashCodeMatch(filePath, hashCode);
                }

                if (needDownload)
                {
                    // Any existing copy is removed first so a stale or mismatched file is not left
                    // in place if the download fails.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    byte[] fileContent = ServerAccessor.GetInstance(true).GetFileContent(fileUuid);
                    File.WriteAllBytes(filePath, fileContent);
                }

                return filePath;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.UploadFileError, ex);
            }
        }
    }
}
