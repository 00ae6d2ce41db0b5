/*
 * Extends the shared package-import command with PCR firmware and general-package handling. Under
 * RadioCentral, CanExecute refuses firmware, TTS language, TTS voice, voice announcement and
 * general packages. It also refuses firmware while a firmware import job is still running; other
 * cases defer to the base. ExecuteCmd always runs the base handling first. For firmware it then
 * builds Firmware entries from the registry's install infos and opens the selection dialog with an
 * ImportPCRFirmwaresContext, the type ImportPcrFwCpPairGroupCommand later reads. For general
 * packages it asks for files and starts a provisioning batch.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Command.PCRPackage;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Global = Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PcrPrepareImportPackagesCommand : PrepareImportPackagesCommand
    {
        public override bool CanExecute(params object[] paras)
        {
            var packageType = (PackageType)paras[0];
            if (IsRadioCentralUnsupportedImportAttempt(packageType))
            {
                return false;
            }

            if (packageType == PackageType.RADIO_FIRMWARE)
            {
                // A firmware import counts as running while any batch op named with the
                // RMC_ImportFirmware resource text is not Completed.
                return !BatchOpManager.Instance.BatchOpList.Any(
                    n => !n.Completed && (n.JobName == Resources.RMC_ImportFirmware));
            }
            return base.CanExecute(paras);
        }

        private static bool IsRadioCentralUnsupportedImportAttempt(PackageType pType)
        {
            return
                Global.RuntimeInfo.RadioCentral
                && (
                    pType == PackageType.RADIO_FIRMWARE
                    || PackageType.TTS_LANGUAGE == pType
                    || PackageType.TTS_VOICE == pType
                    || PackageType.VOICE_ANNOUNCEMENT == pType
                    || PackageType.GENERAL_PACKAGE == pType
                    );
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }
            PackageType pType = (PackageType)paras[0];
            // The base switch has cases only for TTS language, voice announcement, TTS voice,
            // battery status and WoC packages. For firmware and general packages it only checks
            // paras and returns, and the branches below do the work.
            base.ExecuteCmd(paras);
            if (pType == PackageType.RADIO_FIRMWARE)
            {
                PrepareImportFirmware();
            }
            else if (pType == PackageType.GENERAL_PACKAGE)
            {
                PrepareImportGeneralPackage();
            }
            return true;
        }

        private void PrepareImportFirmware()
        {
            try
            {
                ImportPCRFirmwaresContext context = null;

                var packageFileInfos = RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetPCRFirmwareInstallInfos();
                // A missing or empty registry list raises a LegacyCommonException, which the outer
                // catch reports, so no dialog opens.
                if (packageFileInfos == null || !packageFileInfos.Any())
                {
                    throw new LegacyCommonException(CommonErrorCode.PCRFirmwareImportCodeplugPairNoPackage,
                        "Import PCR firmware : No package find");
                }

                var firmwares = new ObservableCollection<Firmware>();
                foreach (var packageFileInfo in packageFileInfos)
                {
                    // Only the first path of each install info is read, and entries without any
                    // path are skipped.
                    if (packageFileInfo.Path.Any())
                    {
                        // Any failure while reading versions or parsing the region drops that one
                        // package silently, so the dialog lists only the packages that could be
                        // read.
                        try
                        {
                            var fw = PackageFileHandler.GetFwCpVersions(packageFileInfo.Path[0], packageFileInfo.Region);
                            // The Region text must be the name of a RegionName member. Otherwise
                            // Enum.Parse throws and the catch below drops the package.
                            var fwPackageSummary = new PCRFirmwareCodeplugPairGroupSummary()
                            {
                                FirmwareVersion = fw.PrimaryFirmwareVersion,
                                SecondaryFirmwareVersion = fw.SecondaryFirmwareVersion,
                                CodeplugVersion = fw.CodeplugVersion,
                                Region = (int)Enum.Parse(typeof(RegionName), packageFileInfo.Region),
                                PackageName = packageFileInfo.Title,
                                RDate = packageFileInfo.RDate,
                            };
                            // The install info GUID is kept on each Firmware, so the later import
                            // can match the selection back to the registry entries by Guid.
                            firmwares.Add(new Firmware(fwPackageSummary)
                            {
                                Guid = (packageFileInfo.GUID)
                            });
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                context = new ImportPCRFirmwaresContext() { Firmwares = firmwares };
                Interaction.ShowImportPCRFirmwaresDialog(context);
            }
            catch (Exception e)
            {
                // Errors from the whole firmware preparation, including the no-package case, end
                // here and do not propagate to the caller.
                ExceptionService.Receive(e, true, false, true);
            }
        }

        private void PrepareImportGeneralPackage()
        {
            string[] filePathes = Interaction.ShowOpenFileDialogForImportGeneralPackageFiles();
            // Cancelling or selecting no files ends the step without creating a batch op.
            if (filePathes == null || filePathes.Length == 0)
            {
                return;
            }
            var batchop = new ImportPCRProvisioningPackageBatchOp(filePathes.ToList());
            ExecuteBatchOp(batchop);
        }
    }
}
