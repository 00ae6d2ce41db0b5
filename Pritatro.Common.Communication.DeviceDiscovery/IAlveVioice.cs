using System;
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Parameters;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// One attached radio as the communication layer drives it: a session around reading,
    /// writing and updating its codeplug, files, language packs and firmware.
    /// </summary>
    public interface IAlveVioice
    {
        DeviceInfo DeviceInfo { get; set; }

        ExtendedDeviceInfo ExtendedDeviceInfo { get; set; }

        bool DifferentialWriteCapableRadio { get; set; }

        bool Active { get; set; }

        RadioState radioState { get; set; }

        /// <summary>
        /// Opens a session for the operation and returns its id.
        /// </summary>
        ushort OpenSession(RadioOperation operationType, SessionParameter sessionParameter);

        void CloseSession(bool pendingDeploy);

        bool UpdateProgrammingStatus(ProgrammingStatus status, ushort sessionID);

        void FreeDeviceStatuse(bool closeConnectWithError);

        void Prefetch();

        bool WaitForReady(int timeout);

        void Init(DeviceInfo deviceInfo, RadioOperation operation, IProgressIndicator progressIndicator);

        DeviceInfo ReadDeviceInfo();

        ExtendedDeviceInfo ReadExtendedDeviceInfo();

        PbaObject ReadDevice(PbaObject referencePba, List<UInt16> skippedIshTypes = null);

        PbaObject ReadBlocks<T>(ICollection<T> blockList);

        PbaObject WriteDevice(PbaObject writePBA, string pcrNewPassword);

        void ForceWriteDevice(PbaObject writePBA);

        void DepotForceWriteDevice(PbaObject writePBA);

        void UpdateSerialNumber(string serialNumber);

        void CBIProgramme();

        void DeviceControl(DeviceControlInputParams inputParams, ref DeviceControlOutputParams outputParams);

        byte[] ReadUnkillChallengeValue();

        void UnkillRadio(byte[] authenticationValue);

        void InitDeviceParams();

        LanguagePackData ReadLanguagePacksInfo();

        List<FileItem> ReadFilesListInDir(FileItem dir);

        FileItem ReadFile(FileItem file);

        void WriteFile(FileItem file);

        void DeleteFile(FileItem file);

        long GetFileOrDirSize(FileItem fileOrDir);

        void WriteLanguagePacks(LanguagePackData languagePackData);

        void DeleteLanguagePacks(LanguagePackData languagePackData);

        void UpgradeFlashStrap(PbaObject pbaObject);

        void EraseRadio(List<string> sections);

        void EraseRadioFromTo(uint startAddress, uint size);

        void UpgradeFDT(string destModel, string destCPVersion, string serialNumber);

        UpdateDeviceData ReadImage(UpdateDeviceData updateData);

        MemoryImage ReadImageByAddress(uint startAddress, uint size);

        void WriteImage(MemoryImage image);

        void SwitchRadioMode(DeviceMode mode);

        void UpdateRadioDisplay();

        void UpdateDevice(PbaObject updatePBA, bool hostedDepotOperation);

        void PreUpdateDevice(PbaObject updatePBA, bool hostedDepotOperation);

        bool WriteRamdownloader(string filePath);

        void SendFPGAErase(RadioImage.UpdateFileType fileType);

        void SendFPGAReset(RadioImage.UpdateFileType fileType);

        void EnableFeature(string fwVersion, string serialNumber, string xmlHashInput, List<byte[]> featureCodeIDs);

        void EnableFeatures(FileItem capabilityFile);

        string ReadHashInputAndValidate(PbaObject pbaObject, List<DataBlockItem> blockList);
    }
}
