/*
 * Abstract base for package management services that passes most package lookups, listings,
 * updates and deletes straight to the shared ServerAccessor and gets local installation paths from
 * the RadioFeatureOperationFactory singleton. Batch import first asks the server whether the
 * package already exists. Depending on the answer it uploads the local file through the inherited
 * AddFileToServer and imports the package into the batch job container, or it records a failed
 * duplicate job. Subclasses such as the PCR firmware service add the type-specific upload steps on
 * top of these shared operations.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal abstract class PackageManagementServiceBase : ServiceBase, IPackageManagementService
    {
        protected PackageManagementServiceBase(IServerAccessor serverAccessor)
            : base(serverAccessor)
        {
        }

        /// <summary>
        /// Builds a single-entry validation set that asks the server to check the package's
        /// IsUsedByFirmware usage, keyed by its Uuid and Timestamp, and sends it with the delete.
        /// jobContainerGuid must have a value, because .Value throws on null.
        /// </summary>
        public bool DeletePackages(Guid? jobContainerGuid, Package package, string packageName)
        {
            var vef = new ValidateEntitySet();
            vef.ValidateEntityList = new List<ValidatedField>();
            vef.RelatedObject = package.Uuid;
            vef.Type = ValidateFieldType.IsUsedByFirmware;

            var vs = new ValidatedField();
            vs.Uuid = package.Uuid;
            vs.Type = ValidateFieldType.IsUsedByFirmware;
            vs.Timestamp = package.Timestamp;
            vef.ValidateEntityList.Add(vs);

            var summary = new EntitySummary() { Uuid = package.Uuid, Name = packageName };
            return ServerAccessor.DeletePackage(jobContainerGuid.Value, summary, vef);
        }

        /// <summary>
        /// Expects software to be a PCRFirmwareCodeplugPairGroup. The as-cast gives null for any
        /// other type, so reading PackageName then fails, and that name becomes the job description
        /// passed to the import.
        /// </summary>
        public PackageSummary ImportPCRFwCpPairGroupBatchOp(Guid batchJobContainerUuid, Package software)
        {
            IServerAccessor serverAccessor = ServerAccessor;
            PCRFirmwareCodeplugPairGroup pairGroup = software as PCRFirmwareCodeplugPairGroup;
            string packageName = pairGroup.PackageName;
            return serverAccessor.ImportBatchPackage(batchJobContainerUuid, software, packageName);
        }

        public virtual PackageSummary CheckAndImportBatchAstroFirmware(Guid batchJobContainerUuid, IList<ASTROFirmware> astroFirmwares, string jobDescription,
                                                                                out bool isOverwrite)
        {
            // Only subclasses that override this support ASTRO batch import; calling the base
            // version always throws.
            throw new NotImplementedException("just only use for astro right now.");
        }

        /// <summary>
        /// Three cases: no package on the server, the server package has no stored file, or the
        /// package exists with its file. In the first two, the local file is uploaded and the
        /// package imported, and only the second sets isOverwrite. In the third, a failed job with
        /// the duplicate-version error is added to the container. An empty filePath in either of
        /// the first two cases skips the upload and returns null without recording any job.
        /// </summary>
        public PackageSummary CheckAndImportBacthPackage(Guid batchJobContainerUuid, string filePath, Package package, string jobDescription, out bool isOverwrite)
        {
            isOverwrite = false;

            var existPackage = ServerAccessor.PackageExist(package);

            if (existPackage == null)
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    // The uploaded file's server record replaces RMFile and supplies FileUuid, so
                    // the import refers to the stored file and not the local path.
                    var dbFile = AddFileToServer(filePath);
                    package.FileUuid = dbFile.Uuid;
                    package.RMFile = dbFile;
                    package.CreatedDate = package.ModifiedDate = DateTime.UtcNow;
                    return ServerAccessor.ImportBatchPackage(batchJobContainerUuid, package, jobDescription);
                }
            }
            else if (existPackage.RMFile == null)
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    var dbFile = AddFileToServer(filePath);
                    package.FileUuid = dbFile.Uuid;
                    package.RMFile = dbFile;
                    // The package being re-imported gets no new dates here; only the existing
                    // server record's ModifiedDate is touched before the import.
                    existPackage.ModifiedDate = DateTime.UtcNow;
                    isOverwrite = true;
                    return ServerAccessor.ImportBatchPackage(batchJobContainerUuid, package, jobDescription);
                }
            }
            else
            {
                // The duplicate is reported through the radio service's batch job list instead of
                // an exception, so other packages in the same batch keep going. The caller sees
                // only the null return.
                var duplicateJob = new BatchOperationJob() { JobDescription = jobDescription, ErrorCode = (int)ErrorList.PM_Version_Duplicate_OnServer, ErrorMessage = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_PM_Duplicate, JobStatus = JobStatus.Failed, JobContainerUuid = batchJobContainerUuid };
                ServiceContainer.Instance.RadioService.AddBatchOperationJob(duplicateJob);
            }
            return null;
        }

        public List<Package> GetLanguagePackInfos()
        {
            return RadioFeatureOperationFactory.GetInstance().LanguagePackInfos();
        }

        public string GetVaInstallationPath()
        {
            return RadioFeatureOperationFactory.GetInstance().GetVaInstallationPath();
        }

        public string GetTTSInstallationPath()
        {
            return RadioFeatureOperationFactory.GetInstance().GetTTSInstallationPath();
        }

        public string GetBSInstallationPath()
        {
            return RadioFeatureOperationFactory.GetInstance().GetBSInstallationPath();
        }

        /// <summary>
        /// Only supported when the PAC identifier is the desktop program's (PCR); any other
        /// identifier throws NotImplementedException.
        /// </summary>
        public string GetCpsVaImportPath()
        {
            // Guard that limits this method to the PCR identifier.
            if(RuntimeInfo.PACIdentifier != PACIdentifier.PCR)
            {
                throw new NotImplementedException();
            }

            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The lite edition and the full edition keep voice announcement files in separate
            // folders under the common application data folder.
            if (RuntimeInfo.CPSLite)
            {
                return Path.Combine(commonAppData, "Pritatro\\MOTOTRBO CPS 2.0 LITE\\Voice Announcement");
            }

            return Path.Combine(commonAppData, "Pritatro\\MOTOTRBO CPS 2.0\\Voice Announcement");
        }

        public string GetWoCInstallationPath()
        {
            return RadioFeatureOperationFactory.GetInstance().GetWoCInstallationPath();
        }

        public PackageSummary EditPackageColumn(PackageSummary summary)
        {
            // PackageColumns.None is passed as the column selector for this update.
            return ServerAccessor.UpdatePackage(summary, PackageColumns.None);
        }

        public Package CheckPackageExist(Package package)
        {
            return ServerAccessor.PackageExist(package);
        }

        public Package GetPackage(Guid packageUuid)
        {
            return ServerAccessor.GetPackage(packageUuid);
        }

        public List<PackageSummary> ListGeneralPackages(PackageType packageType, string modelNumber = null)
        {
            return ServerAccessor.ListPackage(packageType, modelNumber);
        }

        public IList<PackageSummary> GetPackageSummaries(int startIndex, int length, PackageType type, int? region)
        {
            return ServerAccessor.GetPackageSummaries(startIndex, length, type, region);
        }
    }
}
