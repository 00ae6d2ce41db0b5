/*
 * Adds PCR firmware and codeplug handling to the shared package service. It lists upgrade packages
 * from the server and collects import candidates through RadioFeatureOperationFactory, raising a
 * logged LegacyCommonException when nothing is found. It also uploads package files to the server
 * before import. Each upload swaps the package's local RMFile for the stored server record, copies
 * its Uuid into FileUuid and stamps created and modified dates with UTC now. Firmware with
 * sub-images is first analysed from its file, and each sub-image is then uploaded separately.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using CommonBaseLoggerName = Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PcrFirmwarePackageService : PackageManagementServiceBase, IPcrFirmwarePackageService
    {
        public PcrFirmwarePackageService(IServerAccessor serverAccessor) : base(serverAccessor)
        {
        }

        public List<PCRPackageSummary> LoadAvailablePackages(List<ListPCRUpgradePackageFilter> filters)
        {
            return ServerAccessor.GetPCRUpgradePackages(filters);
        }
       
        /// <summary>
        /// A null list makes the factory discover candidates on its own, while a given list
        /// restricts it to those files. Factory failures are wrapped with the not-found error and
        /// its inner exception, logged and rethrown. A null or empty result raises the same error,
        /// so callers never receive an empty list.
        /// </summary>
        private List<Package> GetImportPCRFwCpPairGroupForImportBase(List<PackageFileInfo> packageFileInfoList = null)
        { 
            List<Package> softwares =new List<Package> ();
            try
            {
                softwares = packageFileInfoList != null ? RadioFeatureOperationFactory.GetInstance().PCRFWCPInfos(packageFileInfoList) : RadioFeatureOperationFactory.GetInstance().PCRFWCPInfos();
            }
            catch (Exception ex)
            {
                var lex = new LegacyCommonException(CommonErrorCode.RMC_LFD, Resources.RMC_PM_RMCDidntFindPackageToImport, ex);
                LogManager.GetLogger(CommonBaseLoggerName.RMCLoggerName).Error(lex);
                throw lex;  
            }

            if (softwares == null || !softwares.Any())
            {
                var lex = new LegacyCommonException(CommonErrorCode.RMC_LFD, Resources.RMC_PM_RMCDidntFindPackageToImport);
                LogManager.GetLogger(CommonBaseLoggerName.RMCLoggerName).Error(lex, "Import PCR firmware: No package found");
                throw lex;
            }

            return softwares;
        }

        public List<Package> GetImportPCRFwCpPairGroupForImport()
        {
            return GetImportPCRFwCpPairGroupForImportBase();
        }

        public List<Package> GetImportPCRFwCpPairGroupForImport(List<PackageFileInfo> packageFileInfoList)
        {
            return GetImportPCRFwCpPairGroupForImportBase(packageFileInfoList);
        }

        public Package UploadPcrCodeplugRMfile(Package pcrCP)
        {
            // RMFile.Url must hold the local file path at this point, since the record it belongs
            // to is replaced right after the upload.
            var dbFile = AddFileToServer(pcrCP.RMFile.Url);
            pcrCP.FileUuid = dbFile.Uuid;
            pcrCP.RMFile = dbFile;
            pcrCP.CreatedDate = pcrCP.ModifiedDate = DateTime.UtcNow;
            return pcrCP;
        }

        public Package UploadPcrSubFirmwareRMFiles(Package firmware)
        {
            PCRFirmware pcrFirmware = firmware as PCRFirmware;

            // The analysis gives a pair: the key holds the sub-firmware contents keyed by URL, and
            // the value holds the parsed firmware whose description and sub list are copied onto
            // the caller's object.
            var allSubFirmwareContents = RadioFeatureOperationFactory.GetInstance().AnalysisPcrFirmware(pcrFirmware.RMFile.Url);
            var analysedFirmware = allSubFirmwareContents.Value as PCRFirmware;
            pcrFirmware.PackageDescription = analysedFirmware.PackageDescription;
            pcrFirmware.PCRFirmwareSubs = analysedFirmware.PCRFirmwareSubs;
            var subFirmwares = (allSubFirmwareContents.Key as PCRFirmwareFileInfo).SubFirmwares;

            // Must run after the copy above, because the upload loop walks the copied
            // PCRFirmwareSubs and rewrites the copied PackageDescription.
            UploadPcrSubFirmwares(pcrFirmware, subFirmwares);

            pcrFirmware.CreatedDate = pcrFirmware.ModifiedDate = DateTime.UtcNow;

            return pcrFirmware;
        }
        private void UploadPcrSubFirmwares(PCRFirmware pcrFirmware, Dictionary<string, byte[]> subFirmwareContents)
        {
            foreach (PCRFirmwareSub pcrFirmwariSub in pcrFirmware.PCRFirmwareSubs)
            {
                // The URL is read before RMFile is overwritten, and it is the dictionary key. A
                // sub whose URL is not in the analysed contents throws KeyNotFoundException.
                var url = pcrFirmwariSub.RMFile.Url;
                var fileContent = subFirmwareContents[url];

                var dbFile = AddFileContentToServer(fileContent);
                pcrFirmwariSub.FileUuid = dbFile.Uuid;
                pcrFirmwariSub.RMFile = dbFile;

                // Every occurrence of the sub's URL in the description becomes its new file Guid.
                // For example, a description referring to "sub1.bin" ends up naming that sub's
                // server file Uuid instead.
                pcrFirmware.PackageDescription = pcrFirmware.PackageDescription.Replace(url, pcrFirmwariSub.FileUuid.ToString());
            }
        }

        /// <summary>
        /// Uploads the whole MKZ file as one server file, with no sub-firmware analysis.
        /// </summary>
        public PCRFirmware UploadMkzFirmwareRMFiles(PCRFirmware firmware)
        {
            var dbFile = AddFileToServer(firmware.RMFile.Url);
            firmware.FileUuid = dbFile.Uuid;
            firmware.RMFile = dbFile;
            firmware.CreatedDate = firmware.ModifiedDate = DateTime.UtcNow;
            return firmware;
        }
    }
}
