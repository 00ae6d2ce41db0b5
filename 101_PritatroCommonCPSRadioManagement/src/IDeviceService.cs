/*
 * Declares the radio service contract, an extension of IService that covers import and export of
 * archives, CSV and codeplugs, MVO, group moves, job scheduling and identity transfer. The Group
 * alias binds Group to the UI model type rather than the server entity, while the Configuration
 * and ShareableSetPermission aliases pin those names to the server entity model. Most members that
 * change a radio return a RadioSummaryDTO. Each member that takes a batch job container id takes
 * it as its first parameter. Several members also answer through out or ref parameters.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The radio (device) service of a PAC: adding, editing, reading and deleting radios on the server.
    /// </summary>
    public interface IDeviceService : IService
    {
        string AddFileSuffix(string filePath);
        RadioSummaryDTO AddRadio(Radio d);
        RadioSummaryDTO ApplyMVO(Guid batchJobContainerUuid, RadioBase radio, KeyValuePair<Radio, Codeplug> defaultValues);
        ValidateEntitySet BuildValidateSetForScheduleJob(Radio radio, Codeplug currentCodeplug, Codeplug workingCodeplug);
        /// <summary>
        /// hasPBA is a nullable bool both here and in GetFileNameForExportCodeplug, so null is a
        /// third value that callers can pass.
        /// </summary>
        bool CanExportCodeplug(RadioStatus radioStatus, bool? hasPBA);
        bool CanImportRadio(bool isCreateRadio, bool isCreateConfig);
        void CheckValidityForOverrideExistDevice(Radio curDevice, Radio newDevice);
        bool DeleteDevice(Guid batchJobContainerId, Radio device);
        RadioSummaryDTO DiscardCodeplugChanges(Guid batchJobContainerUuid, RadioBase radio);
        /// <summary>
        /// DoesDeviceExit, spelled as it stands, returns a bool and also assigns exisingDevice, as
        /// an out parameter must be on every return.
        /// </summary>
        bool DoesDeviceExit(string deviceID, out Radio exisingDevice);
        RadioSummaryDTO EditRadioFields(Radio radioFromServer, IList<KeyValuePair<DeviceFieldType, object>> fieldValues);
        void ExportCodeplug(RadioBase selectedRadioModel, string fileName, Radio existingDevice, string fieldError);
        void ExportMNISXML(RadioBase selectedRadioModel, string fileName, Radio existingDevice, string fieldError);
        int GetCandidateMVORadioSummaryCount();
        RegionName? GetDefaultRegion();
        string GetFileNameForExportCodeplug(string serialNumber, string templateName, string configName, bool? hasPBA);
        ImportOption GetImportOption(bool isCreateRadio, bool isCreateTemplate, bool isCreateConfig, bool isApply);
        string GetJobDescriptionForImportRadio(string filePath, string serialNumber);
        List<string> GetMandatorySetsList(PACType productLine);
        /// <summary>
        /// isDeep defaults to false in all four lookups. An optional value comes from the type the
        /// call is made through, so a call through an implementing class uses that class's own
        /// default.
        /// </summary>
        Radio GetRadio(Guid rdID, bool isDeep = false);
        Radio GetRadioByDeviceID(string deviceID, bool isDeep = false);
        Radio GetRadioBySerialNumber(string deviceID, bool isDeep = false);
        IList<Radio> GetRadioList(IList<Guid> rdIDList, bool isDeep = false);
        List<string> GetSupportedCodelugVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio);
        List<string> GetSupportedCodelugVersion_forUpgradeCPVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio);
        /// <summary>
        /// warningList is passed by ref in both Handle methods, so an implementation may replace
        /// the list itself and not only add to it. The caller should read its variable after the
        /// call rather than an earlier reference to the list.
        /// </summary>
        ImportRadioFromCSVRequest HandleIPProgramSystemForImportCSV(Radio existedRadio , string ipProgramSystem , string copiedRadioSN , ImportRadioFromCSVRequest radioRq , ImportCsvCache cache , ref List<string> warningList);
        ImportRadioFromCSVRequest HandleTemplateAndConfigForImportCSV(Radio existedRadio , string templateName , string configName , string copiedRadioSN , ImportRadioFromCSVRequest radioRq , ImportCsvCache cache , ref List<string> warningList);
        RadioSummaryDTO ImportRadioFromCSV(Guid batchJobContainerUuid, ImportRadioFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet);
        /// <summary>
        /// optionCount is the same Dictionary&lt;int, int&gt; type that ParseArchive hands out, and
        /// warningMsg is a string like the one ValidateCanImportArchive gives back.
        /// </summary>
        RadioSummaryDTO ImportRadioToServer(Guid batchJobContainerUuid, Guid? groupUUID, string filePath, Radio deviceToImport, ImportOption option, bool isOverwirted, ValidateEntitySet entitySet, string warningMsg, Dictionary<int, int> optionCount, bool areKeyValuesProtected);
        /// <summary>
        /// One call gives two answers: the bool result and canOverride.
        /// </summary>
        bool IsInitializeImportRadio(out bool canOverride);
        RadioSummaryDTO MoveDeviceToGroup(Radio radio, Group targetGp);
        RadioSummaryDTO MoveDeviceToGroupBatch(Guid batchJobContainerUuid, Radio radio, Group targetGp);
        /// <summary>
        /// optionCount is an out parameter, so every implementation must assign it before it
        /// returns.
        /// </summary>
        Radio ParseArchive(string filePath, bool IgnorePassword, string password , out Dictionary<int, int> optionCount);
        /// <summary>
        /// readWriteJobContainerUuid may be null, but batchJobContainerUuid may not.
        /// </summary>
        Job ScheduleJob(Guid batchJobContainerUuid, Guid? readWriteJobContainerUuid, JobRequest jobRq, ValidateEntitySet validateSet);
        RadioSummaryDTO SubmitTransferRadioIdentity(Radio radio, List<KeyValuePair<Guid, IList<KeyValuePair<int, object>>>> transferRadioIdentityRecords);
        RadioSummaryDTO UpdateCodeplugPassword(PasswordInfo pwdInfo, ValidateEntitySet set);
        /// <summary>
        /// The result is an OverrideResult, with existingDevice and warningMsg as out values.
        /// overwriteOption is nullable, so a caller may pass no choice.
        /// </summary>
        OverrideResult ValidateCanImportArchive(Radio importingDevice, Guid? groupUUID, OverwriteOption? overwriteOption, ImportOption importOption, ValidateEntitySet overWriteRadioEntitySet, out Radio existingDevice, out string warningMsg);
    }
}
