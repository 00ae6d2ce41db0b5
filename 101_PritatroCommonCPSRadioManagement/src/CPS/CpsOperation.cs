using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using RMCBLL;
using RMCBLL.Interfaces;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS
{
    /// <summary>
    /// Provides CPS operation interfaces to the client.
    /// </summary>
    public class CpsOperation : ICpsOperation
    {
        #region Data Member

        /// <summary>
        /// Selects the reader for a path when an archive is loaded from disk.
        /// </summary>
        private readonly IArchiveIoCreator _archiveIoCreator = ArchiveIoCreator.Instance;
        private readonly IArchiveManager _archiveManager;
        private readonly IArchiveProtectionManager _archiveProtectionManager;
        private readonly IKeyViewPasswordManager _keyViewPasswordManager;
        private readonly IFeatureOperations _featureOperations;

        protected static readonly ILog Logger = LogManager.GetLogger(LoggerName.RMCLoggerName);

        /// <summary>
        /// Shared instance built with the default collaborators.
        /// </summary>
        public static ICpsOperation Instance { get; } = new CpsOperation();
        #endregion

        #region Constructor

        /// <summary>
        /// Protected constructor to enable future extension and support unit testing.
        /// </summary>
        /// <param name="featureOperations">Feature operation instance.</param>
        /// <param name="archiveManager">The archive manager.</param>
        /// <param name="keyViewPasswordManager">The key view password manager.</param>
        /// <param name="archiveProtectionManager">The archive protection manager.</param>
        protected CpsOperation(IFeatureOperations featureOperations = null,
                               IArchiveManager archiveManager = null,
                               IKeyViewPasswordManager keyViewPasswordManager = null,
                               IArchiveProtectionManager archiveProtectionManager = null)
        {
            // When a null is passed, the default is used. The key-view and protection managers are
            // built from _archiveManager after it is set, so they share the same archive store.
            // Changing this order would hand them a null manager.
            _featureOperations = featureOperations ?? RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            _archiveManager = archiveManager ?? new ArchiveManager();
            _keyViewPasswordManager = keyViewPasswordManager ?? new KeyViewPasswordManager(_archiveManager);
            _archiveProtectionManager = archiveProtectionManager ?? new ArchiveProtectionManager(_archiveManager);
        }

        #endregion

        #region ICpsOperation   
        /// <summary>
        /// Gets the cps operation instance.
        /// </summary>
        /// <param name="featureOperations">The feature operation.</param>
        /// <param name="archiveManager">The archive manager.</param>
        /// <param name="keyViewPasswordManager">The key view password manager.</param>
        /// <param name="archiveProtectionManager">The archive protection manager.</param>
        /// <returns>The cps operation instance.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1021: Avoid out parameters", Justification = "Only for Unit Test.")]
        internal static ICpsOperation GetInstance(IFeatureOperations featureOperations = null,
                                                  IArchiveManager archiveManager = null,
                                                  IKeyViewPasswordManager keyViewPasswordManager = null,
                                                  IArchiveProtectionManager archiveProtectionManager = null)
        {
            // Builds a separate instance that does not touch the shared Instance, so tests can
            // inject their own collaborators.
            return new CpsOperation(featureOperations,
                                    archiveManager,
                                    keyViewPasswordManager,
                                    archiveProtectionManager);
        }

        /// <summary>
        /// Adds the XPBA data into archive info.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="emRadio">The EM radio.</param>
        /// <param name="keyViewPassword">The key view password.</param>
        /// <param name="archivePasswordHash">The archive password hash.</param>
        /// <returns></returns>
        public Guid AddXpbaData(string filePath, Radio emRadio = null, string keyViewPassword = "", byte[] archivePasswordHash = null)
        {
            ArchiveInfo archiveInfo;
            // With no radio, the archive is read from filePath. With a radio, it is wrapped as
            // given and the file is not read.
            if (emRadio == null)
            {
                var archiveIo = _archiveIoCreator.CreateArchiveIo(filePath);
                // A path with no matching reader gives null, and that is reported as an invalid
                // file in the same way as a failed read.
                archiveInfo = archiveIo?.Read(filePath);

                if (archiveInfo == null)
                {
                    throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.ERR_FILE_INVALID, filePath);
                }
            }
            else
            {
                // Stores the given password and hash with the radio for later lookup by Guid.
                archiveInfo = new ArchiveInfo(emRadio, filePath, keyViewPassword, archivePasswordHash);
            }

            // Registers the archive so that later calls can find it by the returned Guid.
            _archiveManager.AddArchiveInfo(archiveInfo);

            return archiveInfo.Guid;
        }

        public void LaunchNewApplicationToModifyConfiguration(ArchiveInfo archiveInfo, string tmpFileNamePrefix)
        {
            var tempArchiveIo = new TempArchiveIo();
            // The archive is written to a temporary file first so the new process can open it from
            // its command line.
            string filePath = tempArchiveIo.Write(archiveInfo, tmpFileNamePrefix);
            // Launch new CPS application with the file path as parameter.
            ProcessStartInfo processTemp = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + filePath + "\"");
            // Starts a second copy of the current executable. This call does not wait for it to
            // finish.
            Process.Start(processTemp);
        }

        public void FixupDocumentWithBLValue(Configuration configuration)
        {
            // A configuration without an ID has no archive to take values from.
            if (configuration.ID == null)
                return;

            var archiveInfo = QueryArchiveInfo((Guid)configuration.ID);
            // Fixup runs only when the archive carries additional objects. An empty or null list
            // leaves the document unchanged.
            if (archiveInfo.AdditionalObjectList != null && archiveInfo.AdditionalObjectList.Any())
            {
                var document = configuration.BLDocument;
                _featureOperations.FixupDocumentWithBLValue(document, archiveInfo.AdditionalObjectList);
            }
        }

        /// <summary>
        ///  Adds the XPBA data into archive info.
        /// </summary>
        /// <param name="deviceInfo">The device info.</param>
        /// <param name="pbaObject">The PBA object.</param>
        /// <returns>ArchiveInfo GUID.</returns>
        [SuppressMessage("Reliability", "Reliability108:Force the cleanup code to run even if something bad happens", Justification = "Consistency with the current code and should be fine here")]
        public Guid AddXpbaData(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            // Archive built from device data that was read: no radio model and an empty key-view
            // password. The radio is built later, on demand.
            var archiveInfo = new ArchiveInfo(deviceInfo, pbaObject, null, string.Empty);

            _archiveManager.AddArchiveInfo(archiveInfo);

            return archiveInfo.Guid;
        }

        /// <summary>
        /// Gets the key view password hash.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <returns>The hashed key view password of the archive.</returns>
        public string GetKeyViewPasswordHash(Guid archiveId)
        {
            return _keyViewPasswordManager.GetKeyViewPassword(archiveId);
        }

        /// <summary>
        /// Sets the key view password validated flag.
        /// </summary>
        /// <param name="isValid">if set to <c>true</c> [is valid].</param>
        /// <param name="archiveId">The archive id.</param>
        public void SetKeyViewPasswordValidatedFlag(bool isValid, Guid archiveId)
        {
            _keyViewPasswordManager.SetKeyViewPasswordValidatedFlag(isValid, archiveId);
        }

        /// <summary>
        /// Retrieves the key view password validate flag.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <returns></returns>
        public bool IsKeyViewPasswordValid(Guid archiveId)
        {
            return _keyViewPasswordManager.IsKeyViewPasswordValid(archiveId);
        }

        /// <summary>
        /// Retrieves the archive protection password hash.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <returns></returns>
        public byte[] GetArchiveProtectionPasswordHash(Guid archiveId)
        {
            return _archiveProtectionManager.GetArchiveProtectionPasswordHash(archiveId);
        }

        /// <summary>
        /// Set the archive protection password hash.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <param name="archiveProtectionPasswordHash">The archive protection password hash.</param>
        public void SetArchiveProtectionPasswordHash(Guid archiveId, byte[] archiveProtectionPasswordHash)
        {
            _archiveProtectionManager.SetArchiveProtectionPasswordHash(archiveId, archiveProtectionPasswordHash);
        }

        /// <summary>
        /// Remove the unused ArchiveInfo in archive manager.
        /// </summary>
        /// <param name="workingArchiveId">ID of archive currently being working on</param>
        public void CleanupUnusedArchiveInfos(Guid workingArchiveId)
        {
            _archiveManager.CleanupUnusedArchiveInfos(workingArchiveId);
        }

        /// <summary>
        /// Removes the archive info.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        public void RemoveXpbaData(Guid archiveId)
        {
            _archiveManager.RemoveArchiveInfoByGuid(archiveId);
        }

        public void ClearArchiveManager()
        {
            _archiveManager.Clear();
        }

        /// <summary>
        /// Refreshes the archive manager.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <param name="newPath">The new file path.</param>
        /// <param name="newRadio">The new radio.</param>
        /// <param name="newKeyViewPassword">The new key view password.</param>
        /// <param name="isSaveAs">When set to True, indicated SaveAs operation.</param>
        public void RefreshArchiveManager(Guid archiveId, string newPath, Radio newRadio, string newKeyViewPassword, bool isSaveAs)
        {
            _archiveManager.UpdateArchiveInfo(archiveId, newPath, newRadio, newKeyViewPassword, isSaveAs);
        }

        /// <summary>
        /// Generate Password Hash value.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <param name="passwordStatus">The password status.</param>
        /// <returns>The password Hash value.</returns>
        public string GeneratePasswordHash(string password, PasswordStatus passwordStatus)
        {
            return _featureOperations.GeneratePasswordHash(password, passwordStatus);
        }

        /// <summary>
        /// Generate Password Hash value.
        /// </summary>
        /// <param name="archiveId">The ArchiveInfo id</param>
        /// <returns>The password Hash value, or null when the archive is password protected.</returns>
        public string GeneratePasswordHash(Guid archiveId)
        {
            // The archive must already be registered under archiveId.
            var archiveInfo = QueryArchiveInfo(archiveId);

            // A non-null protection hash means a hash is not generated from the archive contents.
            if (archiveInfo.ArchiveProtectionPasswordHash != null)
            {
                // The archive is password protected; no hash is generated.
                return null;
            }
            return _featureOperations.GeneratePasswordHashFromXpbaObjects(archiveInfo.DeviceInfo, archiveInfo.PbaObject, archiveInfo.Radio);
        }

        /// <summary>
        /// Verify the Password.
        /// </summary>
        /// <param name="inputPassword">The input password.</param>
        /// <param name="passwordHash">The password hash.</param>
        /// <returns>The result of Verify.</returns>
        public bool VerifyPasswordHash(string inputPassword, string passwordHash)
        {
            return _featureOperations.VerifyPasswordHash(inputPassword, passwordHash);
        }

        /// <summary>
        /// To Validate Master Password.
        /// </summary>
        /// <param name="deviceInfo">The deviceInfo.</param>
        /// <param name="inputPassword">The inputPassword.</param>
        /// <returns>The result of Verify.</returns>
        public bool ValidateMasterPassword(string inputPassword, DeviceInfo deviceInfo)
        {
            return _featureOperations.ValidateMasterPassword(inputPassword, deviceInfo);
        }

        /// <summary>
        /// Query the archive info.
        /// </summary>
        /// <param name="archiveId">The archive info ID.</param>
        /// <returns>The archive info.</returns>
        public ArchiveInfo QueryArchiveInfo(Guid archiveId)
        {
            return _archiveManager.GetArchiveInfoByGuid(archiveId);
        }

        /// <summary>
        /// Queries the archive info and update radio.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <param name="checkFieldExistence"></param>
        /// <returns>The archive info.</returns>
        public ArchiveInfo QueryArchiveInfoAndUpdateRadio(Guid archiveId, bool checkFieldExistence = true)
        {
            // Locks the shared manager so two callers cannot build the radio for the same archive
            // at the same time. Only this method takes the lock, so it guards only this lazy
            // build.
            lock (_archiveManager)
            {
                var archiveInfo = _archiveManager.GetArchiveInfoByGuid(archiveId);
                // The radio is built once from the PBA data and then cached on the archive info.
                // Later calls reuse it even if a different checkFieldExistence is passed.
                if (archiveInfo.Radio == null)
                {
                    archiveInfo.Radio = BuildEmRadio(archiveInfo.PbaObject, archiveInfo.DeviceInfo, checkFieldExistence);
                }

                return archiveInfo;
            }
        }

        /// <summary>
        /// Builds the em radio.
        /// </summary>
        /// <param name="pbaObject">The PBA object.</param>
        /// <param name="deviceInfo">The device info.</param>
        /// <param name="checkFieldExistence">If need to check missed field</param>
        /// <returns></returns>
        private Radio BuildEmRadio(PbaObject pbaObject, DeviceInfo deviceInfo, bool checkFieldExistence = true)
        {
            // The import runs without a password.
            var importPara = new ImportParameter { IsPasswordRequired = false, Password = null };
            var result = _featureOperations.ImportPBA(pbaObject, deviceInfo, importPara, 1, checkFieldExistence);
            var emRadio = result.EMRadio.Key;
            // The imported codeplug and its configuration column are attached so the radio holds
            // its working data.
            emRadio.WorkingCodeplug = result.EMRadio.Value;
            emRadio.WorkingCodeplug.Configuration = result.ConfigColumn;
            return emRadio;
        }

        /// <summary>
        /// Queries the archive info and update radio.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <param name="emRadio">The EM radio.</param>
        /// <param name="filePath">The file path.</param>
        public void QueryArchiveInfoAndUpdateRadio(Guid archiveId, out Radio emRadio, out string filePath)
        {
            var archiveInfo = QueryArchiveInfoAndUpdateRadio(archiveId, checkFieldExistence: true);
            emRadio = archiveInfo.Radio;
            filePath = archiveInfo.FilePath;
        }

        /// <summary>
        /// Check whether the required datablocks of the archive file is valid
        /// </summary>
        /// <param name="archiveId">The archive info ID</param>
        /// <param name="partitionID">The partition which holds the datablock</param>
        /// <param name="codeplugBlocks">Datablock IDs to be checked</param>
        /// <returns>true if all the required datablocks exist in the archive file; false if one or more datablocks doses not exist in the archive file</returns>
        public bool QueryArchiveCodeplugDataBlocks(Guid archiveId, ushort partitionID, HashSet<ushort> codeplugBlocks)
        {
            bool allBlocksExisted = false;
            var archiveInfo = _archiveManager.GetArchiveInfoByGuid(archiveId);
            // An archive without PBA data reports false.
            if (archiveInfo.PbaObject != null)
            {
                // SingleOrDefault throws if more than one partition has this ID. A missing
                // partition is raised as an error instead of returning false.
                var cpDataPartition = archiveInfo.PbaObject.CodeplugData.DataPartitions.SingleOrDefault(searchPartition => searchPartition.PartitionID == partitionID);
                if (cpDataPartition == null)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is null.", nameof(cpDataPartition));
                    throw new Cps2Exception(PcrCps2ErrorCodes.CPS_OTHER, message);
                }

                // Every requested block type must occur in the partition. An empty set of blocks
                // gives true.
                allBlocksExisted = codeplugBlocks.All(blockType => cpDataPartition.DataBlocks.Any(block => block.BlockType == blockType));
            }

            return allBlocksExisted;
        }

        /// <summary>
        /// Queries the archive radio feature list.
        /// </summary>
        /// <param name="archiveId">The archive id.</param>
        /// <param name="cfsModelType">Type of the CFS model.</param>
        /// <returns>A list of current features in the device</returns>
        public List<RadioFeature> QueryArchiveRadioFeatureList(Guid archiveId, out MatrixCfsModelType cfsModelType)
        {
            var archiveInfo = QueryArchiveInfoAndUpdateRadio(archiveId, checkFieldExistence: true);
            // The radio is assumed to be a MatrixRadio. For other radio types the "as" cast gives
            // null, and the property access then throws.
            cfsModelType = (MatrixCfsModelType)((long)(archiveInfo.Radio as MatrixRadio).CfsModelType);
            return archiveInfo.Radio.RadioFeatures;
        }

        /// <summary>
        /// Save the binary stream to local file.
        /// </summary>
        /// <param name="configuration">The Configuration.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>true if successful.</returns>
        public bool SaveConfigToLocal(Configuration configuration, string filePath)
        {
            var document = configuration.BLDocument;

            // The document is compiled to archive bytes before the file is touched, so a compile
            // failure leaves the existing file as it was.
            byte[] archive = _featureOperations.CompileDocToXpbaForCps(document);

            SaveArchiveFileOperation(filePath, archive);
            // The document is marked clean only after the write has succeeded.
            document.SetDocumentClean();
            return true;
        }

        /// <summary>
        /// Implements thw saving action of the archive file
        /// </summary>
        /// <param name="filePath">The path of the archive file</param>
        /// <param name="byteArchive">The content of the archive file. It should be a stream of byte.</param>
        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types", Justification = "Only concerns about System.Efficiency and it will be rethrow.")]
        private void SaveArchiveFileOperation(string filePath, byte[] byteArchive)
        {
            var fileInfo = new FileInfo(filePath);
            // Encounter the readonly scenario.
            if (fileInfo.Exists && (fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                throw new LegacyCommonException(CommonErrorCode.ERR_FILE_CANNOT_OPEN_UNDER_CPS);
            }

            try
            {
                // FileMode.Create truncates any existing file, so if the write fails partway the
                // old contents are already lost.
                using (FileStream fs = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    fs.Write(byteArchive, 0, byteArchive.Length);
                }
            }
            catch (Exception e)
            {
                // There is not enough space on the disk.
                if (e.HResult == unchecked((int)0x80070070L))
                {
                    // delete the incomplete, useless file
                    File.Delete(filePath);
                    throw new LegacyCommonException(CommonErrorCode.SAVE_FILE_FAILURE);
                }

                throw new LegacyCommonException(CommonErrorCode.ERR_SAVE_DOCUMENT_FAIL);
            }
        }

        /// <summary>
        /// Creates the reference pba with voice announcement.
        /// </summary>
        /// <param name="deviceInfo">The device information.</param>
        /// <returns>The reference PbaObject.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types", Justification = "Swallow the exception by design.")]
        public PbaObject CreateReferencePbaWithVoiceAnnouncement(DeviceInfo deviceInfo)
        {
            PbaObject pbaObject = null;
            try
            {
                // Any failure, including listing the voice files, is logged and gives back a null
                // PbaObject. Callers must handle null.
                var conPackages = ServiceUtility.ListVaFiles();
                pbaObject = _featureOperations.CreateReferencePbaWithVoiceAnnouncement(deviceInfo, conPackages);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Failed to create a reference pba for read device.");
            }

            return pbaObject;
        }

        /// <summary>
        /// Save the VA files from read PBA data 
        /// </summary>
        /// <param name="deviceInfo">Radio data from batch reading process</param>
        /// <param name="pbaObject">Radio data from batch reading process</param>
        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types", Justification ="Do not rethrow")]
        public void SaveVaFilesFromPBA(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            try
            {
                // Each stage logs its own message and rethrows, and the outer catch logs again
                // without rethrowing, so this method never throws to the caller.
                List<KeyValuePair<string, byte[]>> fileContentKeyPairList = null;

                try
                {
                    fileContentKeyPairList = _featureOperations.GetVoiceannouncementFileContentKeyPairList(deviceInfo, pbaObject);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to get pba voice announcement files.");
                    throw;
                }

                // Save voice files
                string targetVaFolderPath;
                try
                {
                    targetVaFolderPath = ServiceContainer.Instance.PackageManagementService.GetCpsVaImportPath();
                    if (!Directory.Exists(targetVaFolderPath))
                    {
                        // The import folder is created if it is missing.
                        Directory.CreateDirectory(targetVaFolderPath);
                    }
                }
                catch (Exception ex) 
                {
                    Logger.Error(ex, "Failed to access the CPS voice announcement storage folder.");
                    throw;
                }

                try
                {
                    foreach (KeyValuePair<string, byte[]> fileContentKeyPair in fileContentKeyPairList)
                    {
                        try
                        {
                            // Only the file name part of the key is used, so any folders in the
                            // key are dropped and every file goes straight into the VA folder.
                            // Files with the same name overwrite one another.
                            File.WriteAllBytes(Path.Combine(targetVaFolderPath, Path.GetFileName(fileContentKeyPair.Key)), fileContentKeyPair.Value);
                        }
                        catch (InvalidOperationException)
                        {
                            // InvalidOperationException stops the whole loop. Other errors skip
                            // just the one file, for example a file that is in use.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            // The savings does not need no throw, in case a file's already exists and can not be overwritten as it's in use
                            Logger.Error(ex, "Failed to save voice announcement file", Path.Combine(targetVaFolderPath, Path.GetFileName(fileContentKeyPair.Key)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to save one of the pba voice announcement files.");
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Failed to save the pba voice announcement files.");
            }
        }
        /// <summary>
        /// Retrieve package info from pac file
        /// </summary>
        /// <param name="packageInfo">package Info.</param>
        /// <returns>package entity.</returns>
        public Package RetrievePackageInfo(PackageFileInfo packageInfo)
        {
            // Always analysed as a normal CPS package.
            var package = _featureOperations.AnalysisPackageInfo(packageInfo, PACType.Normal, PackageType.CPS);

            return package;
        }


        #endregion

    }
}
