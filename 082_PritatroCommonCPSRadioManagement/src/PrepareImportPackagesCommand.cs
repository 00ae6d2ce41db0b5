/*
 * Handles the shared package-import steps for the package type given as the first argument. A TTS
 * language import asks LocalService for language packs from CPS and shows either the import dialog
 * or a not-found notice. Voice announcement, TTS voice, battery status and WoC imports share one
 * pattern. Each uses a file list passed as a second argument, or else asks the user through a file
 * dialog, then runs the matching import batch op when files were chosen. Static fields remember
 * each type's starting folder across instances.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PrepareImportPackagesCommand : CommandBase
    {
        public PrepareImportPackagesCommand()
            : base(null, null)
        {
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }
            PackageType pType = (PackageType)paras[0];
            switch (pType)
            {
                case PackageType.TTS_LANGUAGE:
                    // The result is used only if it is an ImportLanguagePackContext. Any other
                    // result, including null, is reported as no package found.
                    var importLanguagePackContext = LocalService.GetPackagesFromCPS(PackageType.LanguagePack) as ImportLanguagePackContext;
                    if (importLanguagePackContext != null)
                    {
                        // import from CPS
                        Interaction.ShowImportLanguagePackDialog(importLanguagePackContext);
                    }
                    else
                    {
                        // no package found
                        Interaction.ShowNotificationDialog(Resources.RMC_PM_RMCDidntFindPackageToImport, Resources.RMC_PM_LoadLanguagePacksFromCPS_Error);
                    }
                    break;
                case PackageType.VOICE_ANNOUNCEMENT:
                    string[] vaFiles;
                    // With exactly two arguments, the second is taken as a List<string> of file
                    // paths and no dialog opens.
                    if (paras.Length == 2)
                    {
                        vaFiles = ((List<string>)paras[1]).ToArray();
                    }
                    else if (string.IsNullOrEmpty(initialVAFileDir))
                    {
                        // The installation path is looked up only while the remembered folder is
                        // empty. It is stored even when that directory does not exist, and an
                        // empty result means the lookup runs again next time.
                        initialVAFileDir = ServiceContainer.Instance.PackageManagementService.GetVaInstallationPath();
                        if (!string.IsNullOrEmpty(initialVAFileDir) && Directory.Exists(initialVAFileDir))
                        {
                            vaFiles = Interaction.ShowOpenFileDialogForImportVAFiles(initialVAFileDir);
                        }
                        else
                        {
                            // A missing or nonexistent folder opens the dialog without a starting
                            // folder.
                            vaFiles = Interaction.ShowOpenFileDialogForImportVAFiles(String.Empty);
                        }
                    }
                    else
                    {
                        // Later calls reuse the remembered folder as it is, without checking that
                        // it exists.
                        vaFiles = Interaction.ShowOpenFileDialogForImportVAFiles(initialVAFileDir);
                    }
                    // A cancelled dialog or an empty selection starts no batch op; the method
                    // still returns true.
                    if (vaFiles == null || vaFiles.Length == 0)
                    {
                        break;
                    }
                    var vaBatchOp = new ImportVAPackageBatchOp(vaFiles.ToList());
                    this.ExecuteBatchOp(vaBatchOp);
                    break;

                // Same flow as voice announcements, using the TTS installation path and
                // initialTTSFileDir.
                case PackageType.TTS_VOICE:
                    string[] ttsFiles;
                    if (paras.Length == 2)
                    {
                        ttsFiles = ((List<string>)paras[1]).ToArray();
                    }
                    else if (string.IsNullOrEmpty(initialTTSFileDir))
                    {
                        initialTTSFileDir = ServiceContainer.Instance.PackageManagementService.GetTTSInstallationPath();
                        if (!string.IsNullOrEmpty(initialTTSFileDir) && Directory.Exists(initialTTSFileDir))
                        {
                            ttsFiles = Interaction.ShowOpenFileDialogForImportTTSFiles(initialTTSFileDir);
                        }
                        else
                        {
                            ttsFiles = Interaction.ShowOpenFileDialogForImportTTSFiles(String.Empty);
                        }
                    }
                    else
                    {
                        ttsFiles = Interaction.ShowOpenFileDialogForImportTTSFiles(initialTTSFileDir);
                    }
                    if (ttsFiles == null || ttsFiles.Length == 0)
                    {
                        break;
                    }
                    var ttsBatchOp = new ImportTTSPackageBatchOp(ttsFiles.ToList());
                    this.ExecuteBatchOp(ttsBatchOp);
                    break;

                // Same flow again for battery status files, using the battery status installation
                // path and initialBSFileDir.
                case PackageType.BATTERY_STATUS:
                    string[] bsFiles;
                    if (paras.Length == 2)
                    {
                        bsFiles = ((List<string>)paras[1]).ToArray();
                    }
                    else if (string.IsNullOrEmpty(initialBSFileDir))
                    {
                        initialBSFileDir = ServiceContainer.Instance.PackageManagementService.GetBSInstallationPath();
                        if (!string.IsNullOrEmpty(initialBSFileDir) && Directory.Exists(initialBSFileDir))
                        {
                            bsFiles = Interaction.ShowOpenFileDialogForImportBSFiles(initialBSFileDir);
                        }
                        else
                        {
                            bsFiles = Interaction.ShowOpenFileDialogForImportBSFiles(String.Empty);
                        }
                    }
                    else
                    {
                        bsFiles = Interaction.ShowOpenFileDialogForImportBSFiles(initialBSFileDir);
                    }
                    if (bsFiles == null || bsFiles.Length == 0)
                    {
                        break;
                    }
                    var bsBatchOp = new ImportBSPackageBatchOp(bsFiles.ToList());
                    this.ExecuteBatchOp(bsBatchOp);
                    break;

                // Here the second argument is cast to IEnumerable<string>, so any string sequence
                // is accepted, and the chosen files are counted with Count().
                case PackageType.WOC_PACKAGE:
                    IEnumerable<string> wocFiles;
                    if (paras.Length == 2)
                    {
                        wocFiles = (IEnumerable<string>)paras[1];
                    }
                    else if (string.IsNullOrEmpty(initialWoCFileDir))
                    {
                        initialWoCFileDir = ServiceContainer.Instance.PackageManagementService.GetWoCInstallationPath();
                        if (!string.IsNullOrEmpty(initialWoCFileDir) && Directory.Exists(initialWoCFileDir))
                        {
                            wocFiles = Interaction.ShowOpenFileDialogForImportWOCFiles(initialWoCFileDir);
                        }
                        else
                        {
                            wocFiles = Interaction.ShowOpenFileDialogForImportWOCFiles(String.Empty);
                        }
                    }
                    else
                    {
                        wocFiles = Interaction.ShowOpenFileDialogForImportWOCFiles(initialWoCFileDir);
                    }
                    if (wocFiles == null || wocFiles.Count() <= 0)
                    {
                        break;
                    }
                    var wocBatchOp = new ImportWoCConfigFileBatchOp(wocFiles.ToList());
                    this.ExecuteBatchOp(wocBatchOp);
                    break;
            }
            // Returns true for every package type, including types without a case and cancelled
            // dialogs.
            return true;
        }

        /// <summary>
        /// Because these folders are static, every instance shares them, including
        /// PcrPrepareImportPackagesCommand objects, for as long as the process runs. An empty value
        /// means the folder has not been looked up yet.
        /// </summary>
        private static string initialVAFileDir = String.Empty;
        private static string initialTTSFileDir = String.Empty;
        private static string initialBSFileDir = String.Empty;
        private static string initialWoCFileDir = String.Empty;
    }
}
