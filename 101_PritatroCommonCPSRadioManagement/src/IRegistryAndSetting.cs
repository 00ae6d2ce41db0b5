using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Reads installed paths, display languages and region settings.
    /// </summary>
    public interface IRegistryAndSetting
    {
        /// <summary>
        /// Current UI language, as opposed to the full list below.
        /// </summary>
        string GetCurrentDisplayLanguage();
        /// <summary>
        /// All display languages available.
        /// </summary>
        IList<string> GetAllDisplayLanguage();
        /// <summary>
        /// Path of the transfer folder.
        /// </summary>
        string GetXferFolderPath();

        /// <summary>
        /// Install info of every PCR firmware/codeplug pair found.
        /// </summary>
        List<PCRFirmwareCodeplugPairPackageFileInfo> GetPCRFirmwareInstallInfos();

        /// <summary>
        /// Each PAC type has its own language pack path.
        /// </summary>
        string GetLanguagePacksInstallPath(PACType pac);

        /// <summary>
        /// Each PAC type has its own voice announcement path.
        /// </summary>
        string GetVoiceAnnouncementInstallPath(PACType pac);

        /// <summary>
        /// This function is to get text to speech installation path
        /// </summary>
        /// <returns>installation path string</returns>
        string GetTextToSpeechInstallPath();

        /// <summary>
        /// This function is to Bluetooth sensor installation path
        /// </summary>
        /// <returns>installation path string</returns>
        string GetBluetoothSensorFilesInstallPath();

        /// <summary>
        /// /// This function is to get WoCConfig installation path
        /// </summary>
        /// <returns>installation path string</returns>
        string GetWoCConfigFilesInstallPath();

        /// <summary>
        /// Null when no default region is set.
        /// </summary>
        RegionName? GetDefaultRegion();

        /// <summary>
        /// Null when no region is set.
        /// </summary>
        RegionName? GetRegion();
    }
}
