using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// Install folders come from the product's key HKLM\SOFTWARE\[Wow6432Node\]PRITATRO\&lt;product&gt;
    /// (the key ConfigOperation.GetInstallPath reads), display languages from AppLanguage, and the
    /// transfer folder and regions from the application's settings (appSettings).
    /// No code shows the product folder or the value names: the product is named by its PAC, and
    /// each registry value and setting takes the name of the member that reads it.
    /// </summary>
    public class RegistryAndSetting : IRegistryAndSetting
    {
        public string GetCurrentDisplayLanguage()
        {
            return AppLanguage.GetInstance(RuntimeInfo.PACIdentifier).DefaultRMCLanguage;
        }

        public IList<string> GetAllDisplayLanguage()
        {
            return AppLanguage.GetInstance(RuntimeInfo.PACIdentifier).AdditionalRMCLanguages().ToList();
        }

        /// <summary>
        /// Without a setting the temp folder is used, as LanguagePackInfo does for its transfer folder.
        /// </summary>
        public string GetXferFolderPath()
        {
            string path = ConfigurationManager.AppSettings.Get(nameof(GetXferFolderPath));
            return string.IsNullOrEmpty(path) ? Path.GetTempPath() : path;
        }

        /// <summary>
        /// One subkey per installed firmware/codeplug pair package under the PCR product key, named by
        /// the package's GUID, with the values Title, Region and Path (one folder, or several as a
        /// multi-string).
        /// </summary>
        public List<PCRFirmwareCodeplugPairPackageFileInfo> GetPCRFirmwareInstallInfos()
        {
            var infos = new List<PCRFirmwareCodeplugPairPackageFileInfo>();
            using (RegistryKey packages = Registry.LocalMachine.OpenSubKey(
                ProductKey(PACIdentifier.PCR.ToString()) + "\\" + nameof(GetPCRFirmwareInstallInfos)))
            {
                if (packages == null)
                {
                    return infos;
                }

                foreach (string name in packages.GetSubKeyNames())
                {
                    using (RegistryKey package = packages.OpenSubKey(name))
                    {
                        object path = package?.GetValue(nameof(PCRFirmwareCodeplugPairPackageFileInfo.Path));
                        infos.Add(new PCRFirmwareCodeplugPairPackageFileInfo
                        {
                            GUID = name,
                            Title = package?.GetValue(nameof(PCRFirmwareCodeplugPairPackageFileInfo.Title)) as string,
                            Region = package?.GetValue(nameof(PCRFirmwareCodeplugPairPackageFileInfo.Region)) as string,
                            Path = (path as string[] ?? new[] { path as string }).Where(p => !string.IsNullOrEmpty(p)).ToList()
                        });
                    }
                }
            }

            return infos;
        }

        public string GetLanguagePacksInstallPath(PACType pac)
        {
            return RegistrySettings.GetStringValue(ProductKey(pac.ToString()), nameof(GetLanguagePacksInstallPath));
        }

        public string GetVoiceAnnouncementInstallPath(PACType pac)
        {
            return RegistrySettings.GetStringValue(ProductKey(pac.ToString()), nameof(GetVoiceAnnouncementInstallPath));
        }

        public string GetTextToSpeechInstallPath()
        {
            return RegistrySettings.GetStringValue(ProductKey(RuntimeInfo.PACIdentifier.ToString()), nameof(GetTextToSpeechInstallPath));
        }

        public string GetBluetoothSensorFilesInstallPath()
        {
            return RegistrySettings.GetStringValue(ProductKey(RuntimeInfo.PACIdentifier.ToString()), nameof(GetBluetoothSensorFilesInstallPath));
        }

        public string GetWoCConfigFilesInstallPath()
        {
            return RegistrySettings.GetStringValue(ProductKey(RuntimeInfo.PACIdentifier.ToString()), nameof(GetWoCConfigFilesInstallPath));
        }

        public RegionName? GetDefaultRegion()
        {
            return ParseRegion(ConfigurationManager.AppSettings.Get(nameof(GetDefaultRegion)));
        }

        public RegionName? GetRegion()
        {
            return ParseRegion(ConfigurationManager.AppSettings.Get(nameof(GetRegion)));
        }

        /// <summary>
        /// A missing setting, or one that names no region, gives null.
        /// </summary>
        private static RegionName? ParseRegion(string value)
        {
            if (Enum.TryParse(value, true, out RegionName region))
            {
                return region;
            }
            return null;
        }

        private static string ProductKey(string product)
        {
            string keyName = "SOFTWARE\\";
            if (Environment.Is64BitOperatingSystem)
            {
                keyName += "Wow6432Node\\";
            }
            return keyName + "PRITATRO\\" + product;
        }
    }
}
