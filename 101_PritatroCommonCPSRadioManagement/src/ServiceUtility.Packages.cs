using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The package files the desktop program keeps on this computer, as full paths.
    /// </summary>
    public static partial class ServiceUtility
    {
        /// <summary>
        /// Voice announcement files (.mva, .wav) in the folder that imports and radio reads save
        /// them to; empty before the folder exists.
        /// </summary>
        public static List<string> ListVaFiles()
        {
            string folder = ServiceContainer.Instance.PackageManagementService.GetCpsVaImportPath();
            return ListFiles(folder).Where(x => LPVAUtitity.IsMvaExtension(x) || LPVAUtitity.IsWavExtension(x)).ToList();
        }

        /// <summary>
        /// Text-to-speech packs (.ttspack) in the installed text-to-speech folder and in the folder
        /// that the voice announcement import copies them to.
        /// </summary>
        public static List<string> ListTtsFiles()
        {
            var service = ServiceContainer.Instance.PackageManagementService;
            return ListFiles(service.GetTTSInstallationPath()).Concat(ListFiles(service.GetCpsVaImportPath())).Where(LPVAUtitity.IsTTSExtension).ToList();
        }

        /// <summary>
        /// The files of the installed language packs; none while no language pack folder is
        /// installed (whose analysis refuses a missing folder).
        /// </summary>
        public static List<string> ListLpkFiles()
        {
            if (!Directory.Exists(RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetLanguagePacksInstallPath(PACType.PCR)))
            {
                return new List<string>();
            }
            return ServiceContainer.Instance.PackageManagementService.GetLanguagePackInfos()
                .Where(x => x.RMFile?.Url != null)
                .Select(x => x.RMFile.Url)
                .ToList();
        }

        private static IEnumerable<string> ListFiles(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return Enumerable.Empty<string>();
            }
            return Directory.GetFiles(folder);
        }
    }
}
