/*
 * Declares the package contract, which extends IService and which IPcrFirmwarePackageService
 * builds on. Summaries can be read in pages, by start index, length, type and an optional int
 * region, or listed whole by type and an optional model number. The installation path members each
 * return a string.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The package (firmware, language pack, VA, TTS) service of a PAC.
    /// </summary>
    public interface IPackageManagementService : IService
    {
        /// <summary>
        /// CheckAndImportBacthPackage, spelled as it stands, returns a summary and also sets
        /// isOverwrite as an out flag.
        /// </summary>
        PackageSummary CheckAndImportBacthPackage(Guid batchJobContainerUuid, string filePath, Package package, string jobDescription, out bool isOverwrite);
        Package CheckPackageExist(Package package);
        /// <summary>
        /// jobContainerGuid is nullable here, unlike the batchJobContainerUuid that the import
        /// methods require.
        /// </summary>
        bool DeletePackages(Guid? jobContainerGuid, Package package, string packageName);
        PackageSummary EditPackageColumn(PackageSummary summary);
        string GetBSInstallationPath();
        string GetCpsVaImportPath();
        List<Package> GetLanguagePackInfos();
        Package GetPackage(Guid packageUuid);
        IList<PackageSummary> GetPackageSummaries(int startIndex, int length, PackageType type, int? region = null);
        string GetTTSInstallationPath();
        string GetVaInstallationPath();
        string GetWoCInstallationPath();
        PackageSummary ImportPCRFwCpPairGroupBatchOp(Guid batchJobContainerUuid, Package software);
        List<PackageSummary> ListGeneralPackages(PackageType packageType, string modelNumber = null);
    }
}
