/*
 * Three commands that run before an archive is closed, opened or saved under a new name. The close
 * command only logs and returns 0; it is enabled only in the configuration editor view. The open
 * command returns the first path picked in the open dialog, or null when the dialog returns null.
 * The save-as command proposes a file name and returns the first path picked.
 */
using System.IO;
using System.Windows.Forms;
using EntityModel = Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class PrepareCloseArchiveCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            CommandBase.Logger.WriteEventEntry("Closing...", LoggingLevel.Information);
            return 0;
        }

        public override bool CanExecute(params object[] paras)
        {
            // All four conditions must hold: CPS mode, the ConfigurationEditor module, the
            // ConfigEditorView view, and a Configuration as the active data context.
            return RuntimeInfo.OperationMode == OperationMode.Cps
                   && RuntimeInfo.ActiveMainModule == "ConfigurationEditor"
                   && RuntimeInfo.ActiveMainView == "ConfigEditorView"
                   && RuntimeInfo.ActiveDataContext is Configuration;
        }
    }

    internal class PrepareOpenArchiveCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            return CpsInternalInstances.Interaction.ShowOpenFileDialogForOpenArchive()?[0];
        }
    }

    internal class PrepareSaveAsArchiveCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // Expects paras[0] to be the Configuration and paras[1] its current path; with fewer
            // than two entries no dialog is shown.
            if (paras == null || paras.Length < 2)
            {
                return null;
            }

            var fullFilePath = paras[1] as string;
            var configuration = paras[0] as Configuration;

            if (configuration != null)
            {
                // The dialog opens with a proposed name, which is the current file name if there
                // is one, or else the radio serial number.
                var fileName = GetFilePath(configuration, fullFilePath);
                var selectedFiles = CpsInternalInstances.Interaction.ShowSaveAsFileDialogForSaveArchive(fileName);
                // A null or empty selection returns null, and so does a paras[0] that is not a
                // Configuration.
                if (selectedFiles != null && selectedFiles.Length != 0)
                {
                    return selectedFiles[0];
                }
            }

            return null;
        }

        internal string GetFilePath(Configuration configuration, string fullFilePath)
        {
            // For example, a path of C:\x\radio1.xctb gives "radio1"; a null or empty path falls
            // back to OriginalRadioSN.
            if (!string.IsNullOrEmpty(fullFilePath))
            {
                return Path.GetFileNameWithoutExtension(fullFilePath);
            }

            return configuration.OriginalRadioSN;
        }
    }
}
