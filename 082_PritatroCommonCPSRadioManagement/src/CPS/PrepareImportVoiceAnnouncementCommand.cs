/*
 * Lets the user pick voice announcement files and hands them to an import command. The open-file
 * dialog starts in the voice announcement installation folder when that folder exists, and is
 * otherwise given an empty path. The chosen names go to the import command as a list.
 */
using System.Linq;
using System.IO;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareImportVoiceAnnouncementCommand : CpsCommandBase
    {
        private readonly ICommandImplementation _importVoiceAnnouncementCommand;

        /// <summary>
        /// With no argument, the import implementation comes from the shared command handler
        /// factory. Passing one replaces it.
        /// </summary>
        public PrepareImportVoiceAnnouncementCommand(ICommandImplementation importVoiceAnnouncementCommand = null)
            : base(null)
        {
            _importVoiceAnnouncementCommand = importVoiceAnnouncementCommand
                ?? CommandHandlerFactory.GetCommandHandlerInstance().ImportVoiceAnnouncementCommand;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            string[] fileNames;
            var basePath = CpsInternalInstances.ServiceContainer.PackageManagementService.GetVaInstallationPath();
            if (Directory.Exists(basePath))
            {
                fileNames = CpsInternalInstances.Interaction.ShowOpenFileDialogForImportVAFiles(basePath);
            }
            else
            {
                fileNames = CpsInternalInstances.Interaction.ShowOpenFileDialogForImportVAFiles(string.Empty);
            }
            // A null result or an empty selection skips the import and still returns true.
            if (fileNames != null && fileNames.Any())
            {
                return _importVoiceAnnouncementCommand.Execute(
                    fileNames.ToList());
            }

            return true;
        }
    }
}
