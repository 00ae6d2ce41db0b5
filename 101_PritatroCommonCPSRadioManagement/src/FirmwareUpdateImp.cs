/*
 * Prepares a radio's working codeplug for a firmware change and runs the special-features upgrade
 * on it. Both public Update overloads follow one order: check arguments, copy the radio's current
 * codeplug file from the server into a temp file on the working codeplug, resolve a
 * firmware/codeplug pair whose codeplug package is downloaded locally, attach that pair to the
 * working codeplug, call UpgradeRadio, copy password settings into the upgraded codeplug and
 * delete the temp files. The group overload asks the server for an existing matched pair. The
 * single-firmware overload checks versions, then reuses or creates a compatible codeplug and pair,
 * importing a new group when needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CloudCommunication;
using CloudCommunication.Interfaces;
using Entity = Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.RMServerContract;
using PCR.SpecialFeatures;
using ProductFamilyType = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    // This is the abstract class to commonalize the firmware updating logic between IndiaPO feature
    // and the patch firmware enhancement
    internal abstract class FirmwareUpdateImp
    {
        // Commonize the needed framework methods
        private readonly IServerAccessor ServerAccessor;

        /// <summary>
        /// Subclass step that turns a radio/working-codeplug pair plus a chosen firmware/codeplug
        /// pair into the updated radio, reporting the resulting feature requests through
        /// cfsChanges.
        /// </summary>
        protected abstract KeyValuePair<Entity.Radio, Entity.Codeplug> Update(
            KeyValuePair<Entity.Radio, Entity.Codeplug> emRadio, Entity.PCRFirmwareCodeplugPair pairForRadio,
            out List<Entity.RadioFeatureRequest> cfsChanges);

        /// <summary>
        /// Resolved with "as", so it is null if the container's package service does not implement
        /// IPcrFirmwarePackageService; only the single-firmware path reads it, through
        /// PrepareValidPCRFirmwareCodeplugPair and PreparePCRCodeplug.
        /// </summary>
        private readonly IPcrFirmwarePackageService _packageService = ServiceContainer.Instance.PackageManagementService as IPcrFirmwarePackageService;

        protected FirmwareUpdateImp(IServerAccessor serverAccessor)
        {
            ServerAccessor = serverAccessor;
        }

        // This method commonizes the preparation process of updating the Radio in both cases
        public KeyValuePair<Entity.Radio, Entity.Codeplug> Update(Entity.MatrixRadio radio,
                                                                  Entity.PCRFirmwareCodeplugPairGroup firmware,
                                                                  out List<Entity.RadioFeatureRequest> cfsChanges)
        {
            // Both arguments are checked before anything touches the server or creates temp files.
            if (radio == null)
            {
                throw new ArgumentNullException("radio");
            }

            if (firmware == null)
            {
                throw new ArgumentNullException("firmware");
            }

            // Updates the Radio Working Codeplug RMFile to NOT use filter
            KeyValuePair<Entity.Radio, Entity.Codeplug> emRadio = UpdateRadioWorkingCodeplugRmFile(radio, firmware.FirmwareVersion);

            Entity.PCRFirmwareCodeplugPair matchedPair;
            // DoubleD_PR radios also match on the current codeplug's firmware version; other
            // families match only on group Uuid, model number and TanapaNo.
            if (radio.ProductFamily == (int)ProductFamilyType.DoubleD_PR)
            {
                matchedPair = ServerAccessor.GetMatchedPCRFirmwareCodeplugPair(firmware.Uuid, radio.ModelNumber, radio.TanapaNo, radio.CurrentCodeplug.FirmwareVersion);
            }
            else
            {
                matchedPair = ServerAccessor.GetMatchedPCRFirmwareCodeplugPair(firmware.Uuid, radio.ModelNumber, radio.TanapaNo);
            }
            // Both Uuids on the matched pair must have values, since .Value throws
            // InvalidOperationException on a null Guid?; the "as" casts yield null for packages of
            // another type.
            var matchedCodeplug = ServerAccessor.GetPackage(matchedPair.CodeplugUuid.Value) as Entity.PCRCodeplug;
            var matchedFirmware = ServerAccessor.GetPackage(matchedPair.FirmwareUuid.Value) as Entity.PCRFirmware;
            // Only the first returned path is used; this downloaded file is what
            // RemoveUnneededFiles later deletes through the working codeplug's pair.
            matchedCodeplug.RMFile.Url = ServerAccessor.DownloadPCRPackage(new List<Guid> { matchedCodeplug.Uuid })[0];

            matchedPair.PCRCodeplug = matchedCodeplug;
            matchedPair.PCRFirmware = matchedFirmware;

            // The working codeplug must be a MatrixCodeplug, because the pair is stored on it and
            // the cleanup step reads the downloaded file path back from there.
            var workingCodeplug = (radio.WorkingCodeplug as Entity.MatrixCodeplug);
            if (workingCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullParameter, "WorkingCodeplug");
            }
            workingCodeplug.PCRFirmwareCodeplugPair = matchedPair;

            if (matchedPair.PCRCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullParameter, "PCRCodeplug");
            }
            if (matchedPair.PCRFirmware == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullParameter, "PCRFirmware");
            }

            // Executes the IndiaPO enhancement logic
            var newEmRadio = PCRSpecialFeatures.Instance.UpgradeRadio(emRadio, matchedPair, out cfsChanges);

            // Both codeplugs are cast directly to MatrixCodeplug, so a different type throws
            // InvalidCastException here; emRadio.Value is the working codeplug before the upgrade.
            UpdateFieldsInCodeplugAfterUpgrade((Entity.MatrixCodeplug)newEmRadio.Value,
                                          (Entity.MatrixCodeplug)emRadio.Value);

            // Cleanup runs only after a successful upgrade; any exception thrown earlier leaves
            // both temp files on disk.
            RemoveUnneededFiles(workingCodeplug);

            return newEmRadio;
        }

        // This method commonizes the preparation process of updating the Radio in manual update case
        public KeyValuePair<Entity.Radio, Entity.Codeplug> Update(Entity.MatrixRadio radio,
                                                               Entity.PCRFirmware firmware,
                                                               out List<Entity.RadioFeatureRequest> cfsChanges)
        {
            if (radio == null)
            {
                throw new ArgumentNullException("radio");
            }

            if (firmware == null)
            {
                throw new ArgumentNullException("firmware");
            }

            // Updates the Radio Working Codeplug RMFile to NOT use filter
            KeyValuePair<Entity.Radio, Entity.Codeplug> emRadio = UpdateRadioWorkingCodeplugRmFile(radio, firmware.PackageVersion);

            // Checks versions, finds or creates the pair, downloads its codeplug and attaches the
            // pair to the working codeplug, which lets RemoveUnneededFiles below find the
            // downloaded file.
            Entity.PCRFirmwareCodeplugPair pairForRadio = PrepareValidPCRFirmwareCodeplugPair(radio, firmware);

            // Executes the IndiaPO enhancement logic
            var newEmRadio = PCRSpecialFeatures.Instance.UpgradeRadio(emRadio, pairForRadio, out cfsChanges);

            UpdateFieldsInCodeplugAfterUpgrade((Entity.MatrixCodeplug)newEmRadio.Value,
                                          (Entity.MatrixCodeplug)emRadio.Value);

            RemoveUnneededFiles((Entity.MatrixCodeplug)radio.WorkingCodeplug);
            return newEmRadio;
        }

        // Business method to Update the Radio Working Codeplug RMFile to NOT use filter
        // Also, it will check if the Manual Upgrade operation is valid to proceed
        private KeyValuePair<Entity.Radio, Entity.Codeplug> UpdateRadioWorkingCodeplugRmFile(Entity.MatrixRadio radio, string targetFirmware)
        {
            // A null FileUuid is folded into Guid.Empty, so a missing id and an empty id both end
            // in CodeplugFileNotFound.
            Guid fileUUIDFromServer = radio.CurrentCodeplug.FileUuid ?? Guid.Empty;
            if (fileUUIDFromServer != Guid.Empty)
            {
                var rmFile = new Entity.RMFile();
                byte[] psdtContent = ServerAccessor.GetFileContent(fileUUIDFromServer);
                // GetTempFileName creates an empty file, which is then overwritten with the server
                // content; the path is deleted later by RemoveUnneededFiles if it still exists.
                rmFile.Url = Path.GetTempFileName();
                File.WriteAllBytes(rmFile.Url, psdtContent);
                // The repeater upgrade check runs only for IndiaP0 radios when the PAC identifier
                // is VLR. It compares the current firmware version and the target version against
                // the codeplug content just fetched.
                if (radio.ProductFamily == (int)ProductFamilyType.IndiaP0 && RuntimeInfo.PACIdentifier == PACIdentifier.VLR)
                {
                    string currentCurrentModel = radio?.CurrentCodeplug?.FirmwareVersion;
                    IPsdtPair psdtPair = new PsdtPair(psdtContent);
                    MatrixRepeaterUpgradeVerifier verifier = new MatrixRepeaterUpgradeVerifier();
                    verifier.Verify(radio.ProductFamily, currentCurrentModel, targetFirmware, psdtPair);
                }

                // The working codeplug is pointed at the local temp copy only after any
                // verification has run.
                radio.WorkingCodeplug.RMFile = rmFile;
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugFileNotFound);
            }
            // The returned pair holds the same radio and working-codeplug objects, so later
            // changes made through it also change the radio passed in.
            return new KeyValuePair<Entity.Radio, Entity.Codeplug>(radio, radio.WorkingCodeplug);
        }

        // Removes temporary files
        private void RemoveUnneededFiles(Entity.MatrixCodeplug workingCodeplug)
        {
            // Every exception is swallowed, so a failed delete, or a null anywhere in the pair
            // chain, never blocks the already-computed upgrade result from being returned.
            try
            {
                File.Delete(workingCodeplug.PCRFirmwareCodeplugPair.PCRCodeplug.RMFile.Url);
                if (workingCodeplug.RMFile != null && File.Exists(workingCodeplug.RMFile.Url))
                {
                    File.Delete(workingCodeplug.RMFile.Url);
                }
            }
            catch
            { }
        }

        private Entity.PCRFirmwareCodeplugPair PrepareValidPCRFirmwareCodeplugPair(Entity.MatrixRadio radio,
                                                                                   Entity.PCRFirmware firmware)
        {
            // The target codeplug version is read from the cloud firmware module using only the
            // firmware package name.
            var codeplugVersion = CloudCommunication.CloudCommunication.FirmwareModule().GetFirmwarePackageCodeplugVersion(firmware.PackageName);
            // Validation runs first, so a downgrade or a repeat of the same package is rejected
            // before any server lookup, upload or import.
            ValidateFirmwareAndCodeplugVersion(firmware, codeplugVersion, radio.WorkingCodeplug);

            // RegionName must have a value. The result is null when the server has no codeplug for
            // this model, TanapaNo, region and version.
            var codeplug = _packageService.ServerAccessor.GetCompatibleCloudPCRCodeplug(radio.ModelNumber, radio.TanapaNo,
                                                                                        (int)radio.RegionName.Value, codeplugVersion);

            Entity.PCRFirmwareCodeplugPair pcrFirmwareCodeplugPair;
            if (codeplug != null)
            {
                // An existing server pair for this firmware and codeplug is reused, and a new pair
                // and group are imported only when none exists. Without a compatible codeplug, one
                // is first built from cloud PAK bytes and uploaded.
                pcrFirmwareCodeplugPair = _packageService.ServerAccessor.GetCompatibleCloudPCRFirmwareCodeplugPair(firmware.Uuid, codeplug.Uuid) ??
                                          CreateNewPCRFirmwareCodeplugPairAndGroup(firmware, codeplug);
            }
            else
            {
                pcrFirmwareCodeplugPair = CreateNewPCRFirmwareCodeplugPairAndGroup(firmware, PreparePCRCodeplug(radio, codeplugVersion));
            }

            // Downloads the pair's codeplug package to a local path and stores it on the pair's
            // RMFile before attaching the pair to the working codeplug.
            pcrFirmwareCodeplugPair.PCRCodeplug.RMFile.Url = ServerAccessor.DownloadPCRPackage(new List<Guid> { pcrFirmwareCodeplugPair.PCRCodeplug.Uuid })[0];
            (radio.WorkingCodeplug as Entity.MatrixCodeplug).PCRFirmwareCodeplugPair = pcrFirmwareCodeplugPair;

            return pcrFirmwareCodeplugPair;
        }

        private void ValidateFirmwareAndCodeplugVersion(Entity.PCRFirmware firmware, string codeplugVersionTo, Entity.Codeplug codeplug)
        {
            // Version.Parse throws on strings it cannot parse. For example, current "2.1.0"
            // against target "2.0.5" raises DowngradeFirmwareToOutdatedPackage.
            Version currentCodeplugVersion = Version.Parse(codeplug.CodeplugVersion);
            Version matchedCodeplugVersion = Version.Parse(codeplugVersionTo);
            if (currentCodeplugVersion > matchedCodeplugVersion)
            {
                throw new LegacyCommonException(CommonErrorCode.DowngradeFirmwareToOutdatedPackage);
            }

            // Equal codeplug versions plus an unchanged firmware version are rejected unless the
            // package name has the BP pattern, so a BP package may be reapplied at the same
            // version.
            if (currentCodeplugVersion.Equals(matchedCodeplugVersion) && codeplug.FirmwareVersion.Equals(firmware.PackageVersion) && !IsBPUpdateFirmware(firmware.PackageName))
            {
                throw new LegacyCommonException(CommonErrorCode.UpgradeToTheSamePackage);
            }
        }

        private Entity.PCRCodeplug PreparePCRCodeplug(Entity.MatrixRadio radio, string codeplugVersion)
        {
            Entity.PCRCodeplug pcrCodeplug = CreatePCRCodeplugEntity(radio, codeplugVersion);

            // The uploaded result is cast with "as", so the pair creation that follows expects an
            // Entity.PCRCodeplug back from the upload.
            return _packageService.UploadPcrCodeplugRMfile(pcrCodeplug) as Entity.PCRCodeplug;
        }

        private Entity.PCRFirmwareCodeplugPair CreateNewPCRFirmwareCodeplugPairAndGroup(Entity.PCRFirmware firmware,
                                                                                        Entity.PCRCodeplug pcrCodeplug)
        {
            Entity.PCRFirmwareCodeplugPairGroup group = PreparePCRFirmwareCodeplugPairAndGroup(firmware, pcrCodeplug);

            // The group returned by ImportPackage replaces the local one. Its first pair is used,
            // and the pair's codeplug is fetched again by Uuid so that it carries the server's
            // view of the package.
            group = ServerAccessor.ImportPackage(group) as Entity.PCRFirmwareCodeplugPairGroup;

            Entity.PCRFirmwareCodeplugPair pair = group.PCRFirmwareCodeplugPairs.First();
            pair.PCRCodeplug = ServerAccessor.GetPackage(pair.PCRCodeplug.Uuid) as Entity.PCRCodeplug;


            return pair;
        }

        private Entity.PCRFirmwareCodeplugPairGroup PreparePCRFirmwareCodeplugPairAndGroup(Entity.PCRFirmware firmware,
                                                                                           Entity.PCRCodeplug codeplug)
        {
            // Creates the new Pair for Upgrade/Manual Update
            var pair = new Entity.PCRFirmwareCodeplugPair
            {
                CodeplugUuid = codeplug.Uuid,
                FirmwareUuid = firmware.Uuid,
                PCRCodeplug = codeplug,
                PCRFirmware = firmware
            };

            // Creates the new Group for the new Pair
            var newGroup = new Entity.PCRFirmwareCodeplugPairGroup
            {
                CodeplugVersion = codeplug.PackageVersion,
                FirmwareVersion = firmware.PackageVersion,
                PCRFirmwareCodeplugPairs = new List<Entity.PCRFirmwareCodeplugPair> { pair },
                PackageName = firmware.PackageName,
                RDate = firmware.RDate.HasValue ? firmware.RDate.Value.ToString() : null,
                Region = codeplug.Region,
                FirmwareRegion = firmware.FirmwareRegion,
                FirmwareMode = firmware.FirmwareMode
            };

            // The pair and group reference each other both ways before import; the group's RDate
            // is the firmware's RDate as text, or null when unset.
            pair.PCRFirmwareCodeplugPairGroup = newGroup;

            return newGroup;
        }

        /// <summary>
        /// Copies the codeplug password, per-device password flag, max attempts and password policy
        /// from the working codeplug onto the upgraded one.
        /// </summary>
        private void UpdateFieldsInCodeplugAfterUpgrade(Entity.MatrixCodeplug upgradedCodeplug, Entity.MatrixCodeplug entityModelCodeplug)
        {
            // Updates Password and Simple/Enhanced passwords after the "upgrade"
            upgradedCodeplug.CodeplugPassword = entityModelCodeplug.CodeplugPassword;
            upgradedCodeplug.PasswordPerDevice = entityModelCodeplug.PasswordPerDevice;
            upgradedCodeplug.MaxAttempts = entityModelCodeplug.MaxAttempts;
            upgradedCodeplug.PasswordPolicy = entityModelCodeplug.PasswordPolicy;
        }

        // Commonize the creation of the Codeplug entity by retrieving the file content
        private Entity.PCRCodeplug CreatePCRCodeplugEntity(Entity.MatrixRadio radio, string codeplugVersion)
        {
            // ProductFamily and RegionName must have values. The PAK bytes are chosen by family,
            // codeplug version, model number, TanapaNo and region.
            ICodeplugModule packageModule = CloudCommunication.CloudCommunication.CodeplugModule();
            byte[] pakFileBytes = packageModule.GetPakFileBytes((Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)(radio.ProductFamily.Value), codeplugVersion, radio.ModelNumber, radio.TanapaNo, radio.RegionName.Value);
            string codeplugFilePath = Path.GetTempFileName();
            File.WriteAllBytes(codeplugFilePath, pakFileBytes);

            // The new entity's RMFile points at the temp PAK file, with Length set to the byte
            // count; model, TanapaNo, region and version come from the radio and the requested
            // version.
            Entity.PCRCodeplug pcrCodeplug = new Entity.PCRCodeplug()
            {
                RMFile = new Entity.RMFile() { Url = codeplugFilePath, Length = pakFileBytes.Length },
                ModelNo = radio.ModelNumber,
                TanapaNo = radio.TanapaNo,
                Region = (int?)radio.RegionName,
                PackageVersion = codeplugVersion
            };

            return pcrCodeplug;
        }

        private bool IsBPUpdateFirmware(string packageName)
        {
            // The pattern is unanchored, so it matches anywhere in the name. For example, both
            // "R01.02.03_004.05" and "pkg_R01.02.03_004.05.bin" match.
            var fallbackBPFwPattern = new Regex(@"[A-Z][0-9]{2}\.[0-9]{2}\.[0-9]{2}_[0-9]{3}\.[0-9]{2}");
            // A null or empty package name is never treated as a BP update.
            if (string.IsNullOrEmpty(packageName))
            {
                return false;
            }

            try
            {
                return fallbackBPFwPattern.IsMatch(packageName);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
