using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects;

using ValidateEntitySet = Pritatro.CommonCPS.Server.EntityModel.ValidateEntitySet;
using EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Server Accessor for RM
    /// </summary>
    public partial class RmServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Add binary file content to server
        /// </summary>
        /// <param name="data">file binary content.</param>
        /// <returns>add file result.</returns>
        public RMFile AddFileContent(byte[] data)
        {
            // Any exception below except CommonException is logged, passed to the conversion
            // helper, and otherwise wrapped as LegacyCommonException. A null data array ends up on
            // that path too, because the MemoryStream constructor throws before any upload starts.
            try
            {
                // This stays null when data is empty, because the loop never runs. So an empty
                // array makes no server call and returns null, not an RMFile.
                RMFile fileEntity = null;
                using (MemoryStream ms = new MemoryStream(data))
                {
                    // One GUID is shared by every chunk of this upload. It lets the server add
                    // each chunk to the same file rather than start a new one.
                    Guid fileguid = Guid.NewGuid();
                    int start = 0;
                    // Chunk size is 300 * 1024 = 307200 bytes. For example, 700000 bytes go up as
                    // 307200 + 307200 + 85600 at offsets 0, 307200 and 614400. The buffer is
                    // reused for every chunk, so only the first size bytes of it belong to the
                    // current chunk.
                    byte[] buffer = new byte[1024 * 300];
                    // The full length goes with every chunk, so the server can tell when start +
                    // size has reached the end of the file.
                    long totalLength = ms.Length;
                    int size;
                    // The hash is taken over the whole array once, before the upload starts. It is
                    // the same value on every chunk call and is not a per-chunk hash.
                    string fileHash = ServerAccessor.GetSha256HashCode(data);
                    // The read count is passed as size because the last chunk is usually shorter
                    // than the buffer. Bytes after size in the buffer are left over from the
                    // previous read.
                    while ((size = ms.Read(buffer, 0, 1024 * 300)) > 0)
                    {
                       
                        // Each call overwrites fileEntity, so the method returns whatever the
                        // server sent back for the last chunk.
                        fileEntity = RMServer.AddFileEnhancement(FileType.RMFile, fileguid, start, buffer, size, totalLength, fileHash);
                        // start is the byte offset of the next chunk and must move forward only
                        // after the current one is sent. Ints are enough here because a byte
                        // array's length fits in an int.
                        start += size;
                    }

                    ms.Close();
                }

                return fileEntity;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // A CommonException is already the uniform error type, so it is rethrown as is and
                // not logged or wrapped again.
                throw;
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:AddFileContent", ex);
                // The helper is expected to throw a converted exception for server faults. The
                // line below runs only if the helper returns without throwing.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                // This is the fallback for anything the helper did not convert. The original
                // exception is kept as the inner exception.
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// get server side stored RMFile by its id.
        /// </summary>
        /// <param name="fileUuid">
        /// its id.
        /// </param>
        /// <returns>
        /// RMFile result.
        /// </returns>
        public RMFile GetFile(Guid fileUuid)
        {
            try
            {
                // This is a direct pass-through. Whatever the server returns for an unknown id,
                // including null, reaches the caller unchanged.
                return RMServer.GetFile(fileUuid);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:GetFile", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Check if files exists in server.
        /// </summary>
        /// <param name="fileUuids">
        /// fileUUID list.
        /// </param>
        /// <returns>
        /// true : yes; false : not.
        /// </returns>
        public bool FilesExist(ISet<Guid> fileUuids)
        {
            try
            {
                // The whole set goes in one call, and the server gives back a single bool for all
                // of it.
                return RMServer.FilesExist(fileUuids);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:FilesExist", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// get latest Astro AMP fireware.
        /// </summary>
        /// <param name="query">query to get firmware.</param>
        /// <returns>
        /// firmware list.
        /// </returns>
        public List<ASTROFirmware> GetAstroAmpFirmwares(CloudFirmwareQueryDto query)
        {
            try
            {
                // This method has no CommonException-only catch, so a CommonException also goes
                // through logging and the conversion helper.
                return RMServer.GetAstroAmpFirmwares(query);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:GetAstroAmpFirmwares", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }
        /// <summary>
        /// query server for  a pcr firmware package.
        /// </summary>
        /// <param name="packageReq">
        /// package request
        /// </param>
        /// <returns>
        /// package
        /// </returns>
        public PCRPackage GetPCRPackageByNameVersion(PCRPackageRequest packageReq)
        {
            try
            {
                return RMServer.GetPCRPackageByNameVersion(packageReq);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:GetPCRPackageByNameVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// query server for the latest PCR language packs of the given family.
        /// </summary>
        /// <param name="languagePackFamily">
        /// family of the language packs.
        /// </param>
        /// <returns>
        /// A List of language pack summaries.
        /// </returns>
        public List<PCRLanguagePackSummary> GetPCRLanguagePackLatestByFamily(LanguagePackFamily languagePackFamily)
        {
            try
            {
                return RMServer.ListPCRLanguagePackLatestByFamily(languagePackFamily);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:GetPCRLanguagePackLatestByFamily", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// List latest language pack names
        /// </summary>
        /// <param name="languagePackFamily">Pcr Family</param>
        /// <returns>Package Name list</returns>
        public List<string> ListLanguagePackNames(LanguagePackFamily? languagePackFamily)
        {
            try
            {
                return RMServer.ListLanguagePackNames(languagePackFamily);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:ListLanguagePackNames", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Get all latest associated model radios of package.
        /// </summary>
        /// <param name="packageType">Package Type</param>
        /// <param name="modelFilter">Model filter</param>
        /// <returns>Package list</returns>
        public List<PackageSummary> ListPackage(PackageType packageType, string modelFilter = null)
        {
            try
            {
                // Index 0 with count int.MaxValue asks for every matching summary in a single
                // page. The null argument means that filter is not applied.
                return RMServer.ListPackageSummary(0, int.MaxValue, packageType, null, modelFilter);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:ListPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// add TELTERA Package 
        /// </summary>
        /// <param name="telteraPackage">TELTERA Package entity</param>
        /// <returns>added TELTERA Package</returns>
        public Package AddTELTERAPackage(TELTERAPackage telteraPackage)
        {
            try
            {
                return RMServer.ImportPackage(telteraPackage);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:AddTELTERAPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Radios referenced by a package; not supported, always returns null.
        /// </summary>
        /// <param name="packageUuid">package Uuid</param>
        /// <returns>null</returns>
        public List<Guid> GetReferencedRadioUuidListByPackageUuid(Guid packageUuid)
        {
            try
            {
                // This always returns null and never reaches the server, so the catch below cannot
                // run. Callers must handle null.
                return null;
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:GetReferencedRadioUuidListByPackageUuid", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Get the Package 
        /// </summary>
        /// <param name="packageUuid">uuid of the package</param>
        /// <returns>Package</returns>
        public Package GetPackage(Guid packageUuid)
        {
            try
            {
                return RMServer.GetPackage(packageUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetAstroPackageByUuid", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Downloads one ASTRO package's file into a temporary file on the client and returns the
        /// path. It returns an empty string when there is nothing to download.
        /// </summary>
        public string DownLoadAstroPackage(Guid packageUuids)
        {
            // An empty GUID short-circuits to an empty string without any server call.
            if (Guid.Empty == packageUuids)
            {
                return string.Empty;
            }

            try
            {
                // The `as` cast yields null when the package does not exist or is not an
                // ASTROPackage. Both cases fall through to the empty-string return.
                var astroPackage = RMServer.GetPackage(packageUuids) as ASTROPackage;
                string assignName = getPackageName(astroPackage);

                // A package without a FileUuid has no content to fetch, and that is treated the
                // same as a missing package.
                if (astroPackage != null && astroPackage.FileUuid != null)
                {
                    var data = this.GetFileContent(astroPackage.FileUuid.Value);
                    // GetTempFileName creates an empty file on disk at the moment it is called.
                    // WriteFile gets that path together with the package-derived name.
                    return WriteFile(data, System.IO.Path.GetTempFileName(), assignName);
                }

                // An empty string, not null, means nothing was downloaded.
                return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DownLoadAstroPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// retrieve the file contents from server and store them in temporary
        /// files on the client.
        /// </summary>
        /// <param name="packageUuids">
        /// collection of pcr fw uuids to fetch.
        /// </param>
        /// <returns>
        /// list of file paths.
        /// </returns>
        public List<string> DownloadPCRPackage(List<System.Guid> packageUuids)
        {
            // A null list makes the foreach throw, and that exception is then logged and wrapped
            // like any server error.
            try
            {
                // The result is index-aligned with packageUuids: entry i belongs to
                // packageUuids[i]. Packages that are missing or are not PCR packages get an empty
                // string so that this alignment holds.
                var resp = new List<string>();
                // The packages are fetched one at a time. If any fetch throws, the whole method
                // fails and files already written by earlier iterations stay on disk.
                foreach (var uuid in packageUuids)
                {
                    var fw = RMServer.GetPackage(uuid) as PCRPackage;
                    if (fw != null && fw.FileUuid != null)
                    {
                        // A fresh GUID with its dashes removed gives each download a unique name.
                        // Two entries that point to the same package still get separate files.
                        var fileName = "tmp_download_" + System.Guid.NewGuid().ToString().Replace("-", "");
                        var data = this.GetFileContent(fw.FileUuid.Value);
                        // Every call creates a new temp file, even when several entries share one
                        // FileUuid.
                        var tempFile = System.IO.Path.GetTempFileName();
                        string path = WriteFile(data, tempFile, fileName);
                        resp.Add(path);
                    }
                    else
                    {
                        // This placeholder keeps the positions in step with the input list.
                        resp.Add(string.Empty);
                    }
                }

                return resp;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DownLoadPcrPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Connect to the server and retrieve the PCR Package meta data for
        /// update packages.
        /// </summary>
        /// <param name="filters">
        /// filters to query to get from cloud.
        /// </param>
        /// <returns>
        /// list of package info.
        /// </returns>
        public List<PCRPackageSummary> GetPCRUpgradePackages(List<ListPCRUpgradePackageFilter> filters)
        {
            try
            {

                // The whole filter list goes in one call, and the server combines the filters.
                return rmServer.ListPCRUpgradeFirmwarePackages(filters);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRUpgradePackages", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Get firmwares from cloud.
        /// </summary>
        /// <param name="query">
        /// firmware query.
        /// </param>
        /// <returns>
        /// firmware list.
        /// </returns>
        public List<PCRFirmware> GetPCRCloudFirmwares(CloudFirmwareQueryDto query)
        {
            try
            {
                return RMServer.GetPCRCloudFirmwares(query);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRCloudFirmwares", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Gets the PCR codeplug from the cloud.
        /// </summary>
        /// <param name="modelNumber">
        /// The model number.
        /// </param>
        /// <param name="tanapaNo">
        /// The tanapa no.
        /// </param>
        /// <param name="region">
        /// The region.
        /// </param>
        /// <param name="codeplugVersion">
        /// The codeplug version.
        /// </param>
        /// <returns>
        /// PCRCodeplug - Latest pcr codeplug.
        /// </returns>
        public PCRCodeplug GetCompatibleCloudPCRCodeplug(string modelNumber, string tanapaNo, int region, string codeplugVersion)
        {
            try
            {
                // Region is passed as a raw int. The method has no local range check, so
                // validation is left to the server.
                return RMServer.GetCompatibleCloudPCRCodeplug(modelNumber, tanapaNo, region, codeplugVersion);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetCompatibleCloudPCRCodeplug", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Get the latest compatible fw/codeplug pair available for the given model.
        /// </summary>
        /// <param name="pcrFirmwareUuid">
        /// The firmware to select from.
        /// </param>
        /// <param name="pcrCodeplugUuid">
        /// The codeplug to check for compatibility.
        /// </param>
        /// <returns></returns>
        public PCRFirmwareCodeplugPair GetCompatibleCloudPCRFirmwareCodeplugPair(Guid pcrFirmwareUuid, Guid pcrCodeplugUuid)
        {
            try
            {
                return RMServer.GetCompatibleCloudPCRFirmwareCodeplugPair(pcrFirmwareUuid, pcrCodeplugUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetCompatibleCloudPCRFirmwareCodeplugPair", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// The server service call to get matching matrix radio uuids for upgrade tempalte.
        /// </summary>
        /// <param name="matrixTemplateUuidList">
        /// The Template UUID list used to find attribute package(s).
        /// </param>
        /// <param name="PCRFirmwareCodeplugGroupUuid">
        /// Uuid of the FirmwareCodeplug group to find compatible package pair for the found radio model
        /// </param>
        /// <param name="isAllowDowngrade">
        /// is allow to downgrade target.
        /// </param>
        /// <returns>
        /// Paired key, value of the found radio model and related modelnNumber+tanapano together.
        /// </returns>
        public Dictionary<EntitySummary, MatrixRadioSummaryDTO> GetMatchedReferenceRadiosForUpgrade(
            List<Guid> matrixTemplateUuidList, Guid PCRFirmwareCodeplugGroupUuid, bool isAllowDowngrade, int startIndex, int count)
        {
            try
            {
                // startIndex and count page the server's result, and
                // GetUpgradeMatchedMatrixRadiosCount gives the total to page against. Both calls
                // must use the same template list, group and downgrade flag for the pages to match
                // the count.
                return rmServer.GetUpgradeMatchedMatrixRadios(matrixTemplateUuidList, PCRFirmwareCodeplugGroupUuid, isAllowDowngrade, startIndex, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetUpgradeMatchedMatrixRadios", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }

        }

        /// <summary>
        /// Calls the server to get the count of compatible radio models.
        /// </summary>
        /// <param name="matrixTemplateUuidList">
        /// The Template UUID list used to find attribute package(s).
        /// </param>
        /// <param name="pcrFWGroupUuid">
        /// Uuid of the PCR FirmwareCodeplugGroup to find compatible package pair for the found radio model
        /// </param>
        /// <param name="isAllowDowngrade">
        /// Is downgrade allowed.
        /// </param>
        /// <returns>
        /// int - number of compatible radio models
        /// </returns>
        public int GetUpgradeMatchedMatrixRadiosCount(List<Guid> matrixTemplateUuidList, Guid pcrFWGroupUuid,  bool isAllowDowngrade)
        {
            try
            {
                // This must be called with the same arguments as
                // GetMatchedReferenceRadiosForUpgrade for the count to describe that result set.
                return rmServer.GetUpgradeMatchedMatrixRadiosCount(matrixTemplateUuidList, pcrFWGroupUuid, isAllowDowngrade);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetUpgradeMatchedMatrixRadiosCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        ///  Get the PCR FW and Codeplug Pair for the given reference radio.
        /// </summary>
        /// <param name="pairGroupUuid">
        /// The pair group uuid.
        /// </param>
        /// <param name="modelNo">
        /// The model number
        /// </param>
        /// <param name="tanapaNo">
        /// The tanapa number.
        /// </param>
        /// <returns>
        /// The firmware codeplug pair.
        /// </returns>
        public PCRFirmwareCodeplugPair GetMatchedPCRFirmwareCodeplugPair(Guid pairGroupUuid, string modelNo, string tanapaNo)
        {
            try
            {
                return rmServer.GetMatchedPCRFirmwareCodeplugPair(pairGroupUuid, modelNo, tanapaNo);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetMatchedPCRFirmwareCodeplugPair", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Get the PCR FW and Codeplug Pair for the given reference radio and fw version.
        /// </summary>
        /// <param name="pairGroupUuid">
        /// The pair group uuid.
        /// </param>
        /// <param name="modelNo">
        /// The model number
        /// </param>
        /// <param name="tanapaNo">
        /// The tanapa number.
        /// </param>
        /// <param name="currentFwVersion">
        /// The current firmware.
        /// </param>
        /// <returns>
        /// The firmware codeplug pair.
        /// </returns>
        public PCRFirmwareCodeplugPair GetMatchedPCRFirmwareCodeplugPair(Guid pairGroupUuid, string modelNo, string tanapaNo, string currentFwVersion)
        {
            try
            {
                // This overload adds the current firmware version to the match. The three-argument
                // overload above leaves it out.
                return rmServer.GetMatchedPCRFirmwareCodeplugPair(pairGroupUuid, modelNo, tanapaNo, currentFwVersion);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetMatchedPCRFirmwareCodeplugPair", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Looks up firmware/codeplug pairs the server considers upgrades for a radio with the
        /// given versions, model, tanapa number and region.
        /// </summary>
        public List<PCRFirmwareCodeplugPair> FindPCRUpgradePackagesForVersion(string codeplugVersion,
                                                                              string firmwareVersion,
                                                                              string modelNumber, string tanapaNo,
                                                                              int region)
        {
            try
            {
                return rmServer.FindPCRUpgradePackagesForVersion(codeplugVersion, firmwareVersion, modelNumber, tanapaNo, region);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:FindPCRUpgradePackagesForVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Saves the template on the server and returns the GUID the server assigns to it.
        /// </summary>
        public Guid SaveNewTemplateForUpgrade(Template temp)
        {
            try
            {
                return rmServer.SaveNewTemplateForUpgrade(temp);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:FindPCRUpgradePackagesForVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Applies an updated template and a feature list to one radio as part of a batch job.
        /// syncData is optional and may be null.
        /// </summary>
        public CFSUpdateResult ApplyUpdatedTemplateToRadio(Guid radioUuid,
                                                            Guid templateGuid,
                                                            List<RadioFeature> featureList,
                                                            byte[] response,
                                                            Guid batchJobContainerUuid,
                                                            ValidateEntitySet entitySet,
                                                           Dictionary<string,object> syncData = null)
        {
            try
            {
                // All arguments, including the optional syncData, go to the server unchanged.
                return rmServer.ApplyUpdatedTemplateToRadio(radioUuid, templateGuid, featureList, response, batchJobContainerUuid, entitySet, syncData);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:FindPCRUpgradePackagesForVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Registers licensed features to one radio within a batch job. isSubmit is passed through
        /// unchanged.
        /// </summary>
        public CFSUpdateResult RegisterLicenseToRadio(Guid radioUuid, List<RadioFeature> featureList, bool isSubmit, byte[] response, Guid batchJobContainerUuid)
        {
            try
            {
                return rmServer.RegisterLicenseToRadio(radioUuid, featureList,isSubmit, response, batchJobContainerUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:FindPCRUpgradePackagesForVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Same argument shape as RegisterLicenseToRadio, but it calls the server's CMSC
        /// registration.
        /// </summary>
        public CFSUpdateResult RegisterLicenseToCMSC(Guid radioUuid, List<RadioFeature> featureList, bool isSubmit, byte[] response, Guid batchJobContainerUuid)
        {
            try
            {
                return rmServer.RegisterLicenseToCMSC(radioUuid, featureList,isSubmit, response, batchJobContainerUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:FindPCRUpgradePackagesForVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Unlike the other methods, this one catches a WCF fault carrying CommonExceptionData
        /// separately.
        /// </summary>
        public EntityModel.GenericModel.CFSUpdateResult RecoverCMSCFeatures(Guid radioId, List<RadioFeatureRequest> features, string hostID, byte[] targetFlashCode, byte[] capacityResponse)
        {
            try
            {
                return RMServer.RecoverCMSCFeatures(radioId, features, hostID, targetFlashCode, capacityResponse);
            }
            catch (System.ServiceModel.FaultException<CommonExceptionData> ex)
            {
                // The fault is logged and given to the conversion helper.
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log(@"Method:RecoverRadioFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                // If the helper does not throw, the original FaultException is rethrown instead of
                // being wrapped as LegacyCommonException.
                throw;
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log(@"Method:RecoverRadioFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
           
        }

        /// <summary>
        /// featureType defaults to the SDRM feature type. startIndex and count page the server's
        /// list.
        /// </summary>
        public List<RadioSummaryDTO> ListAvailableRadioForPurchase(Guid? groupUUID, RadioFeatureFilter filter, int startIndex, int count, int featureType = (int)RadioFeatureType.SDRMFeatureType)
        {
            try
            {
                // Null is passed to the server for the serial-number argument.
                return rmServer.ListAvailableRadioForPurchase(groupUUID, filter, startIndex, count, null, featureType);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log(@"Method:ListAvailableRadioForPurchase", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        public int GetAvailableRadioForPurchaseCount(Guid? groupUUID, RadioFeatureFilter filter, int startIndex, int count, int featureType = (int)RadioFeatureType.SDRMFeatureType)
        {
           
            try
            {
                // The server call takes no paging arguments, so this count covers the whole
                // filtered set.
                return rmServer.GetAvailableRadioForPurchaseCount(groupUUID, filter, null,featureType);
            }
            catch (Exception ex)
            {
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log(@"Method:ListAvailableRadioForPurchase", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// This overload passes the caller's serial-number list to the server for the count.
        /// </summary>
        public int GetAvailableRadioForPurchaseCount(Guid? groupUUID, RadioFeatureFilter filter, List<string> selectedSerialNumbers, int featureType = (int)RadioFeatureType.SDRMFeatureType)
        {
            try
            {
                return rmServer.GetAvailableRadioForPurchaseCount(groupUUID, filter, selectedSerialNumbers, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log(@"Method:GetAvailableRadioForPurchaseCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        public List<string> ListFeatureMatchedRadios(Guid? groupUUID, RadioFeatureFilter filter, List<string> selectedSerialNumbers, string searchString)
        {
            try
            {
                return rmServer.ListFeatureMatchedRadios(groupUUID, filter, string.Empty, selectedSerialNumbers);
            }
            catch (Exception ex)
            {
                Logger.Log(@"Method:ListFeatureMatchedRadios", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Pages over CMSC entries available for purchase. featureType defaults to the SDRM feature
        /// type.
        /// </summary>
        public List<RadioSummaryDTO> ListAvailableCMSCForPurchase(Guid? groupUUID, RadioFeatureFilter filter, int startIndex, int count, int featureType = (int)RadioFeatureType.SDRMFeatureType)
        {
            try
            {
                return rmServer.ListAvailableCMSCForPurchase(groupUUID, filter, startIndex, count, null, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log(@"Method:ListAvailableCMSCForPurchase", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);//The server exception is CommonExceptionData;
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }
        /// <summary>
        /// Counts CMSC entries available for purchase for the given group and filter.
        /// </summary>
        public int GetAvailableCMSCForPurchaseCount(Guid? groupUUID, RadioFeatureFilter filter, List<string> selectedSerialNumbers, int featureType = (int)RadioFeatureType.SDRMFeatureType)
        {
            try
            {
                return rmServer.GetAvailableCMSCForPurchaseCount(groupUUID, filter, null ,featureType);
            }
            catch (Exception ex)
            {
                Logger.Log(@"Method:ListAvailableCMSCForPurchaseCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Applies a template to one radio inside a batch job and returns the radio summary paired
        /// with the template summary.
        /// </summary>
        public KeyValuePair<RadioSummaryDTO, TemplateSummary> ApplyTemplateToRadio(Guid batchJobContainerUuid, Guid templateUuid, RadioInfoForApplyTemplate radioInfo,    string batchOpName, ValidateEntitySet entitySet)
        {
            try
            {
                // The arguments are packed into one parameter object, because the server method
                // takes a single batch-job parameter.
                ApplyTemplateBatchJobParameter applyTemplateBatchJobParameter = new ApplyTemplateBatchJobParameter(batchJobContainerUuid, templateUuid, radioInfo ,batchOpName, entitySet);

                return RMServer.ApplyTemplateToRadio(applyTemplateBatchJobParameter);
            }
            catch (Exception ex)
            {
                Logger.Log(@"Method:ApplyTemplateToRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InnerServerDBException, this.genericErrorMessage, ex);
            }
        }
    }
}
