/*
 * Imports PCR firmware/codeplug pair groups into the server as one batch job. The files are first
 * analyzed through LocalService into an ImportPCRFirmwaresContext. Files that fail analysis are
 * logged as failed entries, and only the analyzed groups are imported. For each group, every
 * pair's firmware and codeplug is uploaded or reused, the group is checked for duplicates and
 * missing file UUIDs, and then it is saved, with the view cache told to add or update it. Firmware
 * results are cached by region and file URL for the whole job, while codeplugs are shared only
 * within one group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using EntityModelPackage = Pritatro.CommonCPS.Server.EntityModel.Package;
using ResourcesRepository = Pritatro.CommonCPS.ResourceRepository.Resources;
using CommonUtil = Pritatro.CommonCPS.Common.CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using Common = Pritatro.CommonCPS.Server.CommonDBConstants;
    public class ImportPCRFwCpPairGroupBatchOp : AbstractBatchOp<EntityModelPackage>
    {
        /// <summary>
        /// Set only by the first constructor; PreparePCRFirmwaresContextToImport and
        /// ReportAnalyzeErrorsSummary read it.
        /// </summary>
        private readonly List<PackageFileInfo> packageFileInfos;
        /// <summary>
        /// When true, existing pairs and firmwares are uploaded again instead of being reused;
        /// ImportPair and UploadFirmware read it.
        /// </summary>
        private readonly bool forceToOverride;
        private ImportPCRFirmwaresContext Context { get; set; }

        /// <summary>
        /// This is cast with as, so it is null if the package service does not implement
        /// IPcrFirmwarePackageService.
        /// </summary>
        private readonly IPcrFirmwarePackageService service =
            ServiceContainer.Instance.PackageManagementService as IPcrFirmwarePackageService;

        /// <summary>
        /// Firmware results keyed by (region, RMFile URL) and kept for the life of the job, so a
        /// firmware shared by several pairs or groups is looked up or uploaded once.
        /// </summary>
        private readonly Dictionary<Tuple<Common.RegionName?, string>, PCRFirmware> _firmwaresUploaded =
            new Dictionary<Tuple<Common.RegionName?, string>, PCRFirmware>();

        public ImportPCRFwCpPairGroupBatchOp(List<PackageFileInfo> packageFileInfos, bool forceToOverride)
            : base(null)
        {
            this.packageFileInfos = packageFileInfos;
            this.forceToOverride = forceToOverride;
            // Creates one placeholder package per file so the item list has the right length
            // before analysis; OnDoWork later replaces it with the analyzed packages.
            SelectedItems = packageFileInfos.Select(n => new EntityModelPackage()).ToList();
        }

        public ImportPCRFwCpPairGroupBatchOp(List<EntityModelPackage> pcrFwCpPairGroup, bool forceToOverride) : base(null)
        {
            SelectedItems = pcrFwCpPairGroup;
            this.forceToOverride = forceToOverride;
        }

        public override Common.JobType Type
        {
            get { return Common.JobType.ImportPCRFwCpPairGroup; }
        }

        public override string JobName
        {
            get { return ResourcesRepository.RMC_ImportFirmware; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            PreparePCRFirmwaresContextToImport();
            // Nothing is imported if analysis left no context or no firmwares; the failures were
            // already logged by ReportAnalyzeErrorsSummary.
            if (Context != null && Context.Firmwares.Any())
            {
                List<EntityModelPackage> items = new List<EntityModelPackage>();
                List<EntityModelPackage> codepluPackageFileInfo = Context.RawData as List<EntityModelPackage>;

                // Pairs each firmware with the package at the same position in RawData: the third
                // firmware takes the third raw package. IndexOf returns the first equal entry.
                foreach (Firmware firmware in Context.Firmwares)
                {
                    int firmWareIndex = Context.Firmwares.IndexOf(firmware);
                    EntityModelPackage item = codepluPackageFileInfo[firmWareIndex];
                    items.Add(item);
                }

                if (items.Any())
                {
                    // From here on, the loop and the progress count run only over the packages
                    // that passed analysis.
                    SelectedItems = items;
                    int index = 0;
                    foreach (var packageGroup in SelectedItems)
                    {
                        if (CancellationPending)
                        {
                            return;
                        }

                        // This call sits outside ImportPackageGroup's try block, so its exception
                        // for a wrong package type leaves OnDoWork instead of being logged for
                        // that group.
                        var pcrPackageGroup = CheckAndGetPcrPackageGroup(packageGroup);
                        ImportPackageGroup(pcrPackageGroup);
                        // Counts every group processed, including groups logged as duplicates or
                        // failures.
                        ReportProgress(++index);
                    }
                }
            }
        }

        // 1. Filter out items which not validate;
        // 2. Report summary errors of validate exceptions
        private void PreparePCRFirmwaresContextToImport()
        {
            try
            {
                // The as cast yields null for any other context type; the Count check then throws,
                // and the catch turns that into a report covering every file.
                Context = LocalService.GetPackagesFromCPS(Common.PackageType.PCR_Firmware, packageFileInfos) as ImportPCRFirmwaresContext;
                // A count mismatch means some files produced no firmware;
                // ReportAnalyzeErrorsSummary logs only those files.
                if (Context.Firmwares.Count != packageFileInfos.Count)
                {
                    ReportAnalyzeErrorsSummary();
                }
            }
            catch (Exception)
            {
                // Any exception during analysis is swallowed after the report; OnDoWork still
                // checks Context before importing anything.
                ReportAnalyzeErrorsSummary();
            }
        }

        private void ReportAnalyzeErrorsSummary()
        {
            IEnumerable<string> errorFiles;
            if (Context != null && Context.Firmwares.Any())
            {
                // A file counts as failed when no analyzed firmware has its Title as Name and its
                // Region text as the firmware region's ToString. Cast throws if any item is not a
                // PCRFirmwareCodeplugPairPackageFileInfo.
                errorFiles = packageFileInfos.Cast<PCRFirmwareCodeplugPairPackageFileInfo>().Where(
                    n => !Context.Firmwares.Any(u => u.Name == n.Title && u.Region.ToString() == n.Region)).Select(n => n.Title);
            }
            else
            {
                // All error, when the Context is null or the Context.Firmwares don't have any item
                errorFiles = packageFileInfos.Cast<PCRFirmwareCodeplugPairPackageFileInfo>().Select(n => n.Title);
            }

            foreach (var filename in errorFiles)
            {
                var batchOperationJob = new BatchOperationJob
                                            {
                                                JobDescription = filename,
                                                ErrorCode = (int) CommonErrorCode.AnalyzePackageError,
                                                ErrorMessage = ResourcesRepository.ANALYZE_PACKAGE_ERROR,
                                                JobStatus = Common.JobStatus.Failed,
                                                JobContainerUuid = JobContainerGuid
                                            };
                // Writes one Failed entry per file title, with AnalyzePackageError, through
                // RadioService.
                ServiceContainer.Instance.RadioService.AddBatchOperationJob(batchOperationJob);
            }
        }

        private PCRFirmwareCodeplugPairGroup CheckAndGetPcrPackageGroup(EntityModelPackage packageGroup)
        {
            // Any other package type, and null, fails this is test and throws InputNotNull.
            if (!(packageGroup is PCRFirmwareCodeplugPairGroup))
            {
                throw new LegacyCommonException(CommonErrorCode.InputNotNull,
                    ResourcesRepository.General_Need_ + "PCRFirmwareCodeplugPairGroup");
            }

            PCRFirmwareCodeplugPairGroup pcrPackageGroup = packageGroup as PCRFirmwareCodeplugPairGroup;
            if (!(packageGroup is PCRFirmwareCodeplugPairGroup))
            {
                throw new LegacyCommonException(CommonErrorCode.InputInCorrectType,
                    "PCRFirmwareCodeplugPairGroup");
            }

            return pcrPackageGroup;
        }
        protected void ImportPackageGroup(PCRFirmwareCodeplugPairGroup packageGroup)
        {
            try
            {
                // Runs before the duplicate check because its result decides the outcome: true
                // means at least one pair was freshly uploaded, so the group is saved even if it
                // already exists.
                var forceToOverridePair = ImportPairs(packageGroup);
                var existedGroupInCps = service.CheckPackageExist(packageGroup) as PCRFirmwareCodeplugPairGroup;

                // An existing group whose pairs were all reused counts as a duplicate: it is
                // logged with Finished status, not Failed, and nothing is saved.
                if (existedGroupInCps != null && !forceToOverridePair)
                {
                    ReportDuplicatePackage(packageGroup.PackageName);
                    return;
                }
                // Throws NoPcrData if any codeplug or sub-firmware still lacks a FileUuid after
                // the uploads, before anything is saved.
                ValidatePackageRMFiles(packageGroup);
                packageGroup.ModifiedDate = DateTime.UtcNow;
                // CreatedDate is set only for a new group and equals ModifiedDate; an existing
                // group keeps the CreatedDate it already had.
                if (existedGroupInCps == null)
                {
                    packageGroup.CreatedDate = packageGroup.ModifiedDate;
                }
                var groupFromServer = service.ImportPCRFwCpPairGroupBatchOp(JobContainerGuid, packageGroup);

                NotifyViewCache(existedGroupInCps, groupFromServer);
            }
            catch (CommonException exp)
            {
                HandleException(exp, packageGroup.PackageName);
            }
        }

        private bool ImportPairs(PCRFirmwareCodeplugPairGroup packageGroup)
        {
            // This local shadows the forceToOverride field: it records whether any pair was
            // uploaded, while ImportPair reads the field.
            bool forceToOverride = false;
            // Created once per group, so a codeplug is shared only between pairs of the same
            // group.
            var alreadyUploadedCodeplugs = new List<PCRCodeplug>();
            foreach (var pair in packageGroup.PCRFirmwareCodeplugPairs)
            {
                // The RDate text of the group the pair refers to is parsed to a byte and copied
                // onto the pair's firmware before the upload.
                if (pair.PCRFirmwareCodeplugPairGroup.RDate != null)
                {
                    // Text outside 0 to 255 throws a CommonException, so the group is logged
                    // as a failed job entry.
                    byte rDate;
                    if (!Byte.TryParse(pair.PCRFirmwareCodeplugPairGroup.RDate, out rDate))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InputInCorrectType, "RDate");
                    }
                    pair.PCRFirmware.RDate = rDate;
                }
                // ImportPair runs for every pair; a true result from any one of them makes the
                // whole result true.
                forceToOverride |= ImportPair(pair, packageGroup.Region, alreadyUploadedCodeplugs);
            }
            return forceToOverride;
        }

        private bool ImportPair(PCRFirmwareCodeplugPair pair, int? region, IList<PCRCodeplug> alreadyUploadedCodeplugs)
        {
            // An existing pair is reused unless the job forces overriding: its stored firmware and
            // codeplug replace those from the file, and false is returned.
            var existedPair = service.CheckPackageExist(pair) as PCRFirmwareCodeplugPair;
            if (existedPair != null && !forceToOverride)
            {
                pair.PCRFirmware = existedPair.PCRFirmware;
                pair.PCRCodeplug = existedPair.PCRCodeplug;
                return false;
            }
            pair.PCRFirmware = UploadFirmware(pair.PCRFirmware, region);
            // Codeplugs with the same PackageDescription in this group are uploaded once; later
            // pairs copy the RMFile and FileUuid from that first upload.
            var uploadedCodeplug = alreadyUploadedCodeplugs.FirstOrDefault(x => x.PackageDescription == pair.PCRCodeplug.PackageDescription);
            if (uploadedCodeplug != null)
            {
                pair.PCRCodeplug.RMFile = uploadedCodeplug.RMFile;
                pair.PCRCodeplug.FileUuid = uploadedCodeplug.FileUuid;
            }
            else
            {
                pair.PCRCodeplug = UploadCodeplug(pair.PCRCodeplug);
                alreadyUploadedCodeplugs.Add(pair.PCRCodeplug);
            }
            return true;
        }

        private PCRCodeplug UploadCodeplug(PCRCodeplug codeplug)
        {
            // An existing codeplug record is reused with the new RMFile and description, so the
            // upload goes onto that record instead of a new one.
            var existedCodeplug = service.CheckPackageExist(codeplug) as PCRCodeplug;
            if (existedCodeplug != null)
            {
                existedCodeplug.RMFile = codeplug.RMFile;
                existedCodeplug.PackageDescription = codeplug.PackageDescription;
                codeplug = existedCodeplug;
            }
            return service.UploadPcrCodeplugRMfile(codeplug) as PCRCodeplug;
        }

        private PCRFirmware UploadFirmware(PCRFirmware firmware, int? region)
        {
            // Example: region 2 and URL u give the key (RegionName 2, u), and a null region gives
            // (null, u). A later pair with the same region and URL gets the cached result without
            // calling the service.
            var uploadedFirmwareKey = new Tuple<Common.RegionName?, string>(region == null ? (Common.RegionName?)null : (Common.RegionName)region.GetValueOrDefault(), firmware.RMFile.Url);
            if (_firmwaresUploaded.ContainsKey(uploadedFirmwareKey))
            {
                return _firmwaresUploaded[uploadedFirmwareKey];
            }

            var existedFirmware = service.CheckPackageExist(firmware) as PCRFirmware;
            if (existedFirmware != null)
            {
                // Without forceToOverride, the stored firmware is cached and returned as is,
                // without any upload.
                if (!forceToOverride)
                {
                    _firmwaresUploaded.Add(uploadedFirmwareKey, existedFirmware);
                    return existedFirmware;
                }
                // With forceToOverride, the stored record takes the new RMFile and RDate and has
                // its Uuid replaced, then it is uploaded again.
                existedFirmware.RMFile = firmware.RMFile;
                existedFirmware.Uuid = new Guid();
                existedFirmware.RDate = firmware.RDate;
                firmware = existedFirmware;
            }

            // A description containing the marker text goes to UploadMkzFirmwareRMFiles; any other
            // description goes to UploadPcrSubFirmwareRMFiles.
            var uploadedFirmware = firmware.PackageDescription.Contains("Mackenzie") ?
                                        service.UploadMkzFirmwareRMFiles(firmware) : service.UploadPcrSubFirmwareRMFiles(firmware) as PCRFirmware;
            // Add is used instead of the indexer because the ContainsKey check above ensures the
            // key is new here.
            _firmwaresUploaded.Add(uploadedFirmwareKey, uploadedFirmware);

            return uploadedFirmware;
        }

        private void ValidatePackageRMFiles(PCRFirmwareCodeplugPairGroup package)
        {
            // Checks each pair's codeplug, then every sub-firmware; the first missing FileUuid
            // throws.
            foreach (var pair in package.PCRFirmwareCodeplugPairs)
            {
                if (!pair.PCRCodeplug.FileUuid.HasValue)
                {
                    throw new LegacyCommonException(CommonErrorCode.NoPcrData);
                }
                foreach (var pcrSubFirmware in pair.PCRFirmware.PCRFirmwareSubs)
                {
                    if (!pcrSubFirmware.FileUuid.HasValue)
                    {
                        throw new LegacyCommonException(CommonErrorCode.NoPcrData);
                    }
                }
            }
        }

        private void NotifyViewCache(PCRFirmwareCodeplugPairGroup existedGroup,
                                     PackageSummary groupFromServer)
        {
            // If the server returned nothing, the view cache is left unchanged.
            if (groupFromServer == null)
            {
                return;
            }

            var firmware = ModelConverter.ToUiModel(groupFromServer) as Firmware;
            // The same Uuid as the existing group means the record was updated in place, so the
            // cached item is updated; otherwise it is added as a new item.
            if (existedGroup != null && existedGroup.Uuid == groupFromServer.Uuid)
            {
                ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<Firmware>() { firmware });
            }
            else
            {
                ViewCacheNotifier.NotifyViewCacheAddItems(new List<Firmware>() { firmware });
            }
        }

        private void ReportDuplicatePackage(string packageName)
        {
            BatchOperationJob batchOperationJob = new BatchOperationJob
            {
                JobDescription = packageName,
                ErrorCode = (int)CommonErrorCode.DuplicateFile,
                ErrorMessage = ResourcesRepository.RMC_PM_Duplicate,
                JobStatus = Common.JobStatus.Finished,
                JobContainerUuid = JobContainerGuid
            };

            ServiceContainer.Instance.RadioService.AddBatchOperationJob(batchOperationJob);
        }

        private void HandleException(CommonException exp, string packageName)
        {
            // Logs the group as Failed under its package name, with the exception's code, message
            // and any parameters.
            BatchOperationJob batchOperationJob = new BatchOperationJob
            {
                JobDescription = packageName,
                ErrorCode = exp.ErrorCode,
                ErrorMessage = exp.Message
            };

            if (exp.CommonExceptionData != null)
            {
                batchOperationJob.Parameters = CommonUtil.JobErrorParameterConverter.ConverterParameterArrayToString(exp.CommonExceptionData.Paramters);
            }
            batchOperationJob.JobStatus = Common.JobStatus.Failed;
            batchOperationJob.JobContainerUuid = JobContainerGuid;
            ServiceContainer.Instance.RadioService.AddBatchOperationJob(batchOperationJob);
        }
    }
}
