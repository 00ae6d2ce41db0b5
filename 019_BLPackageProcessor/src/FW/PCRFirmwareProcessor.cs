/*
 * Parses a single firmware package into a PCRFirmware entity. ParsePackageFile runs a full
 * FirmwareAnalyzer pass, stores the resulting sub-firmware map back on the file info and converts
 * the package into an entity whose subs carry one URL each. ParseListPackageFile wraps that single
 * result in a list and turns a null result into LegalPackageNotFound.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.Core;
using Pritatro.Common.Extensions;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.PackageProcessor.FW
{
    /// <summary>
    /// Process pcr package file
    /// </summary>
    public class PCRFirmwareProcessor : IPkgProcessor
    {
        /// <summary>
        /// Check Whether the package is valid(Including Package structure check and ...)
        /// </summary>
        public IList<Package> ParseListPackageFile(PackageFileInfo pkgFile)
        {
            // Exceptions from parsing propagate unchanged; only a null package becomes
            // LegalPackageNotFound.
            Package package = ParsePackageFile(pkgFile);
            List<Package> pkgs = new List<Package>();
            if (package != null)
            {
                pkgs.Add(package);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.LegalPackageNotFound);
            }
            return pkgs;
        }


        public Package ParsePackageFile(PackageFileInfo packageFile)
        {
            try
            {
                // The cast yields null for other file-info types, and the failure this causes in
                // Analyze is wrapped as ParseLmxFirmwareError.
                PCRFirmwareFileInfo firmwareFileInfo = packageFile as PCRFirmwareFileInfo;
                var analyzer = new FirmwareAnalyzer(firmwareFileInfo);
                FWPackage fwPkg = analyzer.Analyze();
                if (fwPkg == null)
                {
                    return null;
                }
                // The analysis runs in full mode, so decoded bytes are kept for each sub-firmware
                // before the map is taken and stored on the file info.
                firmwareFileInfo.SubFirmwares = fwPkg.GetSubFirmwaresMap();
                return Convert(fwPkg);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(CommonErrorCode.ParseLmxFirmwareError, e);
            }
        }

        /// <summary>
        /// Copies only the description and the sub-firmware URLs; version, model and main-file
        /// fields stay unset, unlike in the converter in PCRFWProcessor.
        /// </summary>
        private PCRFirmware Convert(FWPackage firmware)
        {
            var converted = new PCRFirmware();
            converted.PackageDescription = firmware.PackageDescription;
            converted.PCRFirmwareSubs = new List<PCRFirmwareSub>();
            foreach (var url in firmware.GetFirmwareUrls())
            {
                var firmwareSub = new PCRFirmwareSub
                {
                    RMFile = new RMFile
                    {
                        Url = url
                    }
                };
                converted.PCRFirmwareSubs.Add(firmwareSub);
            }
            return converted;
        }
    }
}
