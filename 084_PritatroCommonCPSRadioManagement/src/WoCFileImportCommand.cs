/*
 * Command that imports a WoC configuration file into the set it belongs to. It lets the user pick
 * files, starting at the WoC installation path, and analyses the first one. It then stores a label
 * made of the file name and version, and the whole file as Base64 text, in the set's fields.
 * Legacy exceptions pass through unchanged, and any other failure is rethrown as a Cps2Exception
 * with the import error code.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.IO;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class WoCFileImportCommand : CommandField
    {
        private IInteraction _interaction;
        private IPackageManagementService _packageManagementService;
        private IRadioFeatureOperation _radioFeatureOperation;

        public WoCFileImportCommand(IInteraction interaction, IPackageManagementService packageManagementService,IRadioFeatureOperation radioFeatureOperation)
        {
            _interaction = interaction;
            _packageManagementService = packageManagementService;
            _radioFeatureOperation = radioFeatureOperation;
        }

        public override void Execute(object parameter)
        {
            try
            {
                string[] files = _interaction.ShowOpenFileDialogForImportWOCFiles(_packageManagementService.GetWoCInstallationPath());
                WoCConfigFile wocFile = _radioFeatureOperation.AnalysisWoCConfigFileInfo(files.FirstOrDefault()) as WoCConfigFile;
                string wocPath = wocFile?.RMFile?.Url;
                // If no path comes back, for example when the analysis returns something other
                // than a WoCConfigFile, the command ends without changing anything or showing a
                // message.
                if (wocPath == null)
                    return;
                
                string fileName = System.IO.Path.GetFileName(wocPath);

                Set set = Parent as Set;
                Guid? ID = set.ID;
                StringField cpsPathField = set.Fields[FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS] as StringField;
                StringField cpsContentField = set.Fields[FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS] as StringField;

                // For a file named cfg.bin with version 2.0, the label becomes "cfg.bin - 2.0".
                cpsPathField.Text = fileName + " - " + wocFile.Version;
                using (FileStream fs = new FileStream(wocPath, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(fs, System.Text.Encoding.UTF8))
                {
                    // The whole file is read in one call and stored as Base64 so the bytes fit in
                    // a text field.
                    string content = Convert.ToBase64String(br.ReadBytes((int)fs.Length));
                    cpsContentField.Text = content;
                }
                _interaction.ShowNotificationDialog(Resources.CPS2_Import_WoC_Configuration_File_Successful, PCRRFResources.CPS_Title_ImportWoCFile);
            }
            catch (LegacyCommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Cps2Exception(Cps2ErrorCodes.CPS2WOCConfigurationImportErrorCode, ex.Message);
            }
        }
        public override bool CanExecute(object parameter)
        {
            // The command is always enabled.
            return true;
        }

    }
}
