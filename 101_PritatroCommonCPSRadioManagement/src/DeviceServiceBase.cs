using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Collections;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Base for device services. Derived classes must supply radio field editing, identity transfer
    /// and the export file suffix, and may replace the virtual upload, validation and export hooks.
    /// </summary>
    abstract class DeviceServiceBase : ServiceBase, IDeviceService
    {
        /// <summary>
        /// Applies the given field-type/value pairs to the server copy of a radio; each subclass
        /// decides how the fields are written.
        /// </summary>
        public abstract RadioSummaryDTO EditRadioFields(Radio radioFromServer, IList<KeyValuePair<DeviceFieldType, object>> fieldValues);

        public abstract RadioSummaryDTO SubmitTransferRadioIdentity(Radio radio,
            List<KeyValuePair<Guid, IList<KeyValuePair<int, object>>>> transferRadioIdentityRecords);

        /// <summary>
        /// Each subclass decides which suffix is appended to an export file path.
        /// </summary>
        public abstract string AddFileSuffix(string filePath);

        /// <summary>
        /// The server accessor and validation service are handed to ServiceBase; only the template
        /// service is stored here.
        /// </summary>
        public DeviceServiceBase(IServerAccessor serverAccessor, IValidationServiceBase validationServiceBase, ITemplateService templateService)
            : base(serverAccessor, validationServiceBase)
        {
            this.TemplateService = templateService;
        }

        /// <summary>
        /// Assigned once in the constructor; the private setter keeps it fixed for the life of the
        /// service.
        /// </summary>
        public ITemplateService TemplateService
        {
            get;
            private set;
        }

        /// <summary>
        /// By default the password change and its validate set go to the server unchanged;
        /// subclasses may override this.
        /// </summary>
        public virtual RadioSummaryDTO UpdateCodeplugPassword(PasswordInfo pwdInfo, ValidateEntitySet set)
        {
            return this.ServerAccessor.UpdateCodeplugPassword(pwdInfo, set);
        }

        /// <summary>
        /// Name building is left to the device operation held by ServiceContainer.Instance, and
        /// hasPBA is passed through as is, including null.
        /// </summary>
        public string GetFileNameForExportCodeplug(string serialNumber, string templateName, string configName,
            bool? hasPBA)
        {
            return ServiceContainer.Instance.DeviceOperation.GetFileNameForExportCodeplug(serialNumber, templateName,
                configName, hasPBA);
        }

        /// <summary>
        /// Exports the current codeplug of existingDevice to fileName. A null device fails with
        /// DeviceNotFound, and a device without a current codeplug returns without writing
        /// anything.
        /// </summary>
        public void ExportCodeplug(RadioBase selectedRadioModel, string fileName, Radio existingDevice, string fieldError)
        {
            if (existingDevice == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DeviceNotFound);
            }
            if (existingDevice.CurrentCodeplug != null)
            {
                // A current codeplug with no stored file is treated as read-only when the selected
                // model reports mismatch flags: FileUuid null with MismatchFlags true throws
                // CannotExportCodeplugInReadOnly, while FileUuid null with MismatchFlags false
                // still exports.
                if (existingDevice.CurrentCodeplug.FileUuid == null &&
                    selectedRadioModel.MismatchFlags)
                    throw new LegacyCommonException(CommonErrorCode.CannotExportCodeplugInReadOnly);
                DoExportCodeplug(existingDevice, fileName, fieldError);
            }
        }

        /// <summary>
        /// Empty by default, so exporting MNIS XML does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void ExportMNISXML(RadioBase selectedRadioModel, string fileName, Radio existingDevice, string fieldError)
        {

        }

        /// <summary>
        /// Whether a radio in the given status may be exported is decided by the device operation.
        /// </summary>
        public bool CanExportCodeplug(RadioStatus radioStatus, bool? hasPBA)
        {
            return ServiceContainer.Instance.DeviceOperation.CanExportCodeplug(radioStatus, hasPBA);
        }

        /// <summary>
        /// The feature operation does the parsing and fills optionCount, which ImportRadioToServer
        /// later sends as the batch job's OptionCount.
        /// </summary>
        public Radio ParseArchive(string filePath, bool IgnorePassword, string password
            , out Dictionary<int, int> optionCount)
        {
            return RadioFeatureOperationFactory.GetInstance().ParseAchiveFile(filePath, IgnorePassword, password, out optionCount);
        }

        /// <summary>
        /// Decides whether an archive radio may overwrite a radio already on the server. Returns
        /// NeverOverride with existingDevice null when no radio has the archive's device ID.
        /// Returns Override after filling overWriteRadioEntitySet when a radio exists and
        /// overwriting is allowed. When a radio exists but must not be overwritten, it either
        /// throws or returns the import option's fallback with warningMsg set.
        /// </summary>
        public OverrideResult ValidateCanImportArchive(Radio importingDevice,
                Guid? groupUUID,
                OverwriteOption? overwriteOption,
                ImportOption importOption,
                ValidateEntitySet overWriteRadioEntitySet,
                out Radio existingDevice,
                out string warningMsg)
        {
            // Stays NeverOverride unless a branch below changes it, so a factory fallback other
            // than the two handled values also ends as NeverOverride.
            OverrideResult or = OverrideResult.NeverOverride;
            existingDevice = null;
            warningMsg = null;

            // The serial number is upper-cased in place on the caller's object using the current
            // culture, so "ab12cd" becomes "AB12CD". A missing radio or serial is rejected before
            // any server call.
            if (importingDevice != null && importingDevice.SerialNumber != null)
            {
                importingDevice.SerialNumber = importingDevice.SerialNumber.ToUpper(CultureInfo.CurrentCulture);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.NoSerialNumberOnCodeplugInArchiveFile);
            }

            try
            {

                // Start and end marks around the lookup go to the performance logger under the
                // ImportArchiveBatchOp category.
                LogManager.GetLogger("RMC_Performance_Logger")
                    .Performance("ImportArchiveBatchOp", "ValidateCanImportArchive().DoesDeviceExit() Start");
                // The lookup uses DeviceID, not the serial number normalized above.
                bool isExisted = DoesDeviceExit(importingDevice.DeviceID, out existingDevice);
                LogManager.GetLogger("RMC_Performance_Logger")
                    .Performance("ImportArchiveBatchOp", "ValidateCanImportArchive().DoesDeviceExit() End");

                // When the radio exists, any overwrite option other than NeverOverride takes this
                // branch, including a null option.
                if (isExisted && overwriteOption != OverwriteOption.NeverOverride)
                {
                    if (existingDevice == null)
                    {
                        throw new LegacyCommonException(CommonErrorCode.DeviceNoFound);
                    }
                    // A radio that has a last job must pass
                    // CheckRadioWorkingCodeplugCanBeOverwrite before anything else is compared.
                    if (existingDevice.LastJob != null)
                    {
                        CheckRadioWorkingCodeplugCanBeOverwrite(existingDevice);
                    }

                    // Models are compared only when the existing radio records one; an empty model
                    // number skips the check.
                    if (!string.IsNullOrEmpty(existingDevice.ModelNumber))
                    {
                        ValidateIncompitableData(existingDevice, importingDevice);
                    }

                    // When the caller names a target group that differs from the radio's current
                    // group, the import is refused with a message naming the current group. For
                    // example, a radio in a group called North gives RadioBelongsTo with its
                    // serial and the quoted name "North".
                    if (groupUUID.HasValue && !groupUUID.Equals(existingDevice.GroupUuid))
                    {
                        // A radio with neither a loaded group nor a group UUID is reported as
                        // belonging to the All group, whose resource text is used without quotes.
                        string strGroupName = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_DeviceGroup_All;
                        if (existingDevice.Group != null)
                        {
                            strGroupName = "\"" + existingDevice.Group.Name + "\"";
                        }
                        else if (existingDevice.GroupUuid != null)
                        {
                            // Only the UUID is loaded, so the name is fetched from the group
                            // service; an empty result raises MissingRadioGroup.
                            string groupName = ServiceContainer.Instance.GroupService.GetGroupName(existingDevice.GroupUuid.Value);
                            if (string.IsNullOrEmpty(groupName))
                            {
                                throw new LegacyCommonException(CommonErrorCode.MissingRadioGroup);
                            }
                            strGroupName = "\"" + groupName + "\"";
                        }

                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RadioBelongsTo, new string[] { existingDevice.SerialNumber, strGroupName }));
                    }

                    // Under the CPlus runtime identifier, a flash overwrite is refused only when
                    // the working codeplug's change indicator has both the flash-overwrite bit and
                    // the sequence-changed bit set; either bit alone, or no indicator, lets the
                    // overwrite go on. The thrown message is one of the two resource texts the
                    // catch block below matches on.
                    if (overwriteOption == OverwriteOption.FlashOverwrite)//C+, when flash changed, prompt warning dialog.
                    {
                        if (RuntimeInfo.PACIdentifier == PACIdentifier.CPlus)
                        {
                            if (existingDevice.WorkingCodeplug != null)
                            {
                                if (existingDevice.WorkingCodeplug.ChangeIndicator.HasValue)
                                {
                                    if ((existingDevice.WorkingCodeplug.ChangeIndicator.Value & (int)OverwriteIndicator.FlashOverwrited) != 0)
                                    {
                                        if ((existingDevice.WorkingCodeplug.ChangeIndicator.Value & (int)OverwriteIndicator.MstSequnceChanged) != 0)
                                        {
                                            throw new LegacyCommonException(Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Warning_ImportCP_FlashCodeChanged_Override);
                                        }
                                    }
                                }
                            }
                        }

                    }

                    #region Set Entity To ValidatedSet
                    // Overwrite radio and codeplug.
                    overWriteRadioEntitySet.RelatedObject = existingDevice.Uuid;
                    // The caller's set is replaced, not merged: its related object becomes the
                    // existing radio's UUID and it gets a new list.
                    overWriteRadioEntitySet.Type = ValidateFieldType.Duplicated;
                    overWriteRadioEntitySet.ValidateEntityList = new List<ValidatedField>();
                    // Entries are added in the order radio, last job, working codeplug, and each
                    // present entity must yield a validated field; a null field aborts with a
                    // plain Exception.
                    ValidatedField field = Utility.GetValidatedField(existingDevice);
                    if (field == null)
                        throw new Exception();
                    overWriteRadioEntitySet.ValidateEntityList.Add(field);

                    if (existingDevice.LastJob != null)
                    {
                        field = Utility.GetValidatedField(existingDevice.LastJob);
                        if (field == null)
                            throw new Exception();
                        overWriteRadioEntitySet.ValidateEntityList.Add(field);
                    }

                    if (existingDevice.WorkingCodeplug != null)
                    {
                        field = Utility.GetValidatedField(existingDevice.WorkingCodeplug);
                        if (field == null)
                            throw new Exception();
                        overWriteRadioEntitySet.ValidateEntityList.Add(field);
                    }
                    #endregion
                    // Reached only after every check above has passed and the set is complete.
                    or = OverrideResult.Override;

                }
                else if (isExisted)
                {
                    // An existing radio combined with NeverOverride becomes the RADIO_HAS_EXISTS
                    // message, so the catch block can apply the import option's fallback.
                    throw new LegacyCommonException(Pritatro.CommonCPS.ResourceRepository.Resources.RADIO_HAS_EXISTS);
                }
            }
            catch (CommonException ce)
            {
                // Only the two messages raised above for an existing radio are remapped; any other
                // exception is rethrown unchanged.
                if (ce.Message == Pritatro.CommonCPS.ResourceRepository.Resources.RADIO_HAS_EXISTS ||
                    ce.Message == Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Warning_ImportCP_FlashCodeChanged_Override)
                {
                    // The factory maps the import option to the outcome for a radio that may not
                    // be overwritten. NeverOverride rethrows the message,
                    // NeverOverrideAndCreateConfig continues with a warning, and any other value
                    // returns NeverOverride with no warning.
                    OverrideResult oret = RadioFeatureOperationFactory.GetInstance().GetResultForImportWithNeverOverride(importOption);
                    if (oret == OverrideResult.NeverOverride)
                    {
                        throw new LegacyCommonException(ce.Message);
                    }
                    else if (oret == OverrideResult.NeverOverrideAndCreateConfig)
                    {
                        if (ce.Message == Pritatro.CommonCPS.ResourceRepository.Resources.RADIO_HAS_EXISTS)
                        {
                            // The warning is built from the property name of the matched resource
                            // rather than its localized text, at the All generation level.
                            warningMsg = WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName(() => Pritatro.CommonCPS.ResourceRepository.Resources.RADIO_HAS_EXISTS),
                            Pritatro.CommonCPS.Common.WarningMessageGenerateLevel.All);
                        }
                        else
                        {
                            warningMsg = WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName(() => Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Warning_ImportCP_FlashCodeChanged_Override),
                            Pritatro.CommonCPS.Common.WarningMessageGenerateLevel.All);
                        }
                        or = oret;
                    }
                }
                else
                {
                    throw;
                }
            }

            return or;
        }

        /// <summary>
        /// Refuses to replace a radio with one of a different model unless the current radio is
        /// Clean. For example, status Clean with models X and Y passes, any other status with X and
        /// Y throws DeviceSelectedIncompatible naming the current serial, and equal models always
        /// pass.
        /// </summary>
        public virtual void CheckValidityForOverrideExistDevice(Radio curDevice, Radio newDevice)
        {
            if (curDevice == null || newDevice == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DeviceNoFound);
            }
            if (curDevice.RadioStatus != (int)RadioStatus.Clean && curDevice.ModelNumber != newDevice.ModelNumber)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.DeviceSelectedIncompatible,
                       new string[] { curDevice.SerialNumber }));
            }
        }

        /// <summary>
        /// Shallow lookup by device ID. Returns true exactly when the server returns a radio, which
        /// is also handed back through exisingDevice.
        /// </summary>
        public bool DoesDeviceExit(string deviceID, out Radio exisingDevice)
        {
            exisingDevice = null;
            exisingDevice = ServerAccessor.GetRadioByDeviceID(deviceID, false);
            return exisingDevice == null ? false : true;
        }

        /// <summary>
        /// Opens the working codeplug's template archive for editing. A missing radio or working
        /// codeplug throws. A template with no stored file, or an archive the server does not
        /// return, sets error to the missing-archive text and returns normally, so callers must
        /// check error for a non-empty value.
        /// </summary>
        public void EditCodeplug(RadioBase device, out string error)
        {
            error = string.Empty;
            // Loaded deep so that the working codeplug and its template are present.
            Radio radio = GetRadioRawData(device.DeviceUuid, true);
            if (radio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArchiveFile);
            }
            else if(radio.WorkingCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullCodeplug);
            }
            if (radio.WorkingCodeplug.Template.FileUuid != null)
            {
                // The archive bytes are fetched from the server by the template's file UUID.
                byte[] archive = ServerAccessor.GetFileContent((Guid)radio.WorkingCodeplug.Template.FileUuid);
                // On success EditTemplateByCPS receives the archive and the radio with a null
                // third argument, and error stays empty.
                if (radio != null && archive != null)
                {
                    ((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).EditTemplateByCPS(archive, radio, null);
                    return;
                }
                else
                {
                    error = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_EditCodeplug_MissArchive;
                }
            }
            else
            {
                error = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_EditCodeplug_MissArchive;
            }
        }

        /// <summary>
        /// Moves one radio to targetGp, or to the All group when targetGp is null. The server copy
        /// is reloaded only to confirm the radio still exists. The validate set is built from the
        /// caller's radio, plus the target group when one is given.
        /// </summary>
        public RadioSummaryDTO MoveDeviceToGroup(Radio radio, Group targetGp)
        {
            var deviceFromServer = ServerAccessor.GetRadioByDeviceUuid(radio.Uuid, true);
            if (deviceFromServer == null)
                throw new LegacyCommonException(CommonErrorCode.DeviceNoFound);

            ValidateEntitySet validateSet = new ValidateEntitySet();
            validateSet.RelatedObject = radio.Uuid;
            validateSet.Type = ValidateFieldType.Duplicated;
            validateSet.ValidateEntityList = new List<ValidatedField>();

            if (targetGp == null)//Move to [All]
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, radio);
                // A null group ID tells the server to move the radio to All.
                return ServerAccessor.MoveDeviceFromGroup(null, radio.Uuid, validateSet);
            }
            else
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, radio);
                validateSet.ValidateEntityList.Add(targetGp.AsValidatedField());
                return ServerAccessor.MoveDeviceFromGroup(targetGp.ID, radio.Uuid, validateSet);
            }
        }

        /// <summary>
        /// Uses the same checks and validate set as MoveDeviceToGroup, but the move is queued in
        /// the batch job container given by batchJobContainerUuid.
        /// </summary>
        public RadioSummaryDTO MoveDeviceToGroupBatch(Guid batchJobContainerUuid, Radio radio, Group targetGp)
        {
            var deviceFromServer = ServerAccessor.GetRadioByDeviceUuid(radio.Uuid, true);
            if (deviceFromServer == null)
                throw new LegacyCommonException(CommonErrorCode.DeviceNoFound);

            ValidateEntitySet validateSet = new ValidateEntitySet();
            validateSet.RelatedObject = radio.Uuid;
            validateSet.Type = ValidateFieldType.Duplicated;
            validateSet.ValidateEntityList = new List<ValidatedField>();

            if (targetGp == null)//Move to [All]
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, radio);
                return ServerAccessor.MoveDevicesBatchOp(batchJobContainerUuid, null, radio.Uuid, validateSet);
            }
            else
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, radio);
                validateSet.ValidateEntityList.Add(targetGp.AsValidatedField());
                return ServerAccessor.MoveDevicesBatchOp(batchJobContainerUuid, targetGp.ID, radio.Uuid, validateSet);
            }
        }

        /// <summary>
        /// ValidateEntityBuilder builds the validate set for deletion, and the server's success
        /// flag is returned.
        /// </summary>
        public bool DeleteDevice(Guid batchJobContainerId, Radio device)
        {
            ValidateEntitySet validateEntitySet = ValidateEntityBuilder.CreateValidateEntityForDeleteDevice(device);
            return ServerAccessor.DeleteDevice(batchJobContainerId, device, validateEntitySet);
        }

        /// <summary>
        /// Discards the working codeplug changes of one radio as a batch job; a null radio returns
        /// null without contacting the server. The validate set holds only the device UUID with the
        /// radio timestamp the caller holds.
        /// </summary>
        public RadioSummaryDTO DiscardCodeplugChanges(Guid batchJobContainerUuid, RadioBase radio)
        {
            if (radio == null)
            {
                return null;
            }
            ValidateEntitySet vdSet = new ValidateEntitySet();
            vdSet.RelatedObject = radio.DeviceUuid;
            vdSet.Type = ValidateFieldType.Duplicated;
            vdSet.ValidateEntityList = new List<ValidatedField>();
            var validatedField = new ValidatedField()
            {
                Uuid = radio.DeviceUuid,
                Type = ValidateFieldType.Duplicated,
                Timestamp = radio.RadioTimestamp
            };
            vdSet.ValidateEntityList.Add(validatedField);

            return ServerAccessor.DiscardCodeplugChanges(batchJobContainerUuid, radio.DeviceUuid,
                                                            radio.SerialNumber, vdSet);
        }

        /// <summary>
        /// By default the radio goes to the server unchanged; subclasses may override this.
        /// </summary>
        public virtual RadioSummaryDTO AddRadio(Radio d)
        {
            return ServerAccessor.AddRadio(d);
        }

        /// <summary>
        /// The serial number is passed on as a device ID, so this returns the same as
        /// GetRadioByDeviceID for the same string.
        /// </summary>
        public Radio GetRadioBySerialNumber(string deviceID, bool isDeep = false)
        {
            return ServerAccessor.GetRadioByDeviceID(deviceID, isDeep);
        }

        public Radio GetRadioByDeviceID(string deviceID, bool isDeep = false)
        {
            return ServerAccessor.GetRadioByDeviceID(deviceID, isDeep);
        }

        /// <summary>
        /// isDeep defaults to false for these lookups.
        /// </summary>
        public IList<Radio> GetRadioList(IList<Guid> rdIDList, bool isDeep = false)
        {
            return ServerAccessor.GetRadioList(rdIDList, isDeep);
        }

        public Radio GetRadio(Guid rdID, bool isDeep = false)
        {
            return ServerAccessor.GetRadio(rdID, isDeep);
        }

        /// <summary>
        /// Sends one parsed archive radio to the server as an import batch job. The steps run in
        /// order: reject a missing working codeplug, run the device operation's pre-import step,
        /// upload voice packages, upload text-to-speech voice packages when RadioCentral is set,
        /// upload text-to-speech packages, check the language pack, then build and submit the job
        /// parameter. The radio's GroupUuid is overwritten in place with groupUUID, where null
        /// means no group.
        /// </summary>
        public RadioSummaryDTO ImportRadioToServer(Guid batchJobContainerUuid, Guid? groupUUID, string filePath,
            Radio deviceToImport, ImportOption option, bool isOverwirted, ValidateEntitySet entitySet, string warningMsg, Dictionary<int, int> optionCount, bool areKeyValuesProtected)
        {
            Radio workingDevice = deviceToImport;
            if (workingDevice != null && workingDevice.WorkingCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullCodeplug,
                   Resources.ImportCodeplug_Error_NullCodeplug);
            }

            LogManager.GetLogger("RMC_Performance_Logger")
                .Performance("DeviceServiceBase", "ImportRadioToServer().PreImportRadioToServer() Start");
            // The device operation does its pre-import work on the file and the radio before any
            // package is uploaded.
            ServiceContainer.Instance.DeviceOperation.PreImportRadioToServer(filePath, workingDevice, option);
            LogManager.GetLogger("RMC_Performance_Logger")
                .Performance("DeviceServiceBase", "ImportRadioToServer().PreImportRadioToServer() End");

            LogManager.GetLogger("RMC_Performance_Logger")
                .Performance("DeviceServiceBase", "ImportRadioToServer().UploadVA() Start");
            UploadVA(workingDevice.WorkingCodeplug);
            LogManager.GetLogger("RMC_Performance_Logger")
                .Performance("DeviceServiceBase", "ImportRadioToServer().UploadVA() End");
            // The text-to-speech voice packages are uploaded only when the runtime RadioCentral
            // flag is on; UploadTTS below runs in every case.
            if (RuntimeInfo.RadioCentral)
            {
                LogManager.GetLogger("RMC_Performance_Logger")
                        .Performance("DeviceServiceBase", "ImportRadioToServer().UploadTTSVA() Start");
                UploadTTSVA(workingDevice.WorkingCodeplug);
                LogManager.GetLogger("RMC_Performance_Logger")
                    .Performance("DeviceServiceBase", "ImportRadioToServer().UploadTTSVA() End");
            }
            UploadTTS(workingDevice.WorkingCodeplug);
            IsSupportedLanguagePack(workingDevice.WorkingCodeplug);

            workingDevice.GroupUuid = groupUUID;
            string jobDesc = GetJobDescriptionForImportRadio(filePath, workingDevice.SerialNumber);
            // This one parameter carries the caller's entity set from ValidateCanImportArchive,
            // the overwrite flag, the warning and the option counts from ParseArchive to the
            // server.
            ImportRadioBatchJobParameter batchParam = new ImportRadioBatchJobParameter(batchJobContainerUuid,
                workingDevice,
                option, entitySet, isOverwirted, areKeyValuesProtected);
            batchParam.JobDescription = jobDesc;
            batchParam.WarningMessage = warningMsg;
            batchParam.OptionCount = optionCount;

            LogManager.GetLogger("RMC_Performance_Logger")
                .Performance("DeviceServiceBase", "ImportRadioToServer().ImportRadio() Start");
            RadioSummaryDTO dto = ServerAccessor.ImportRadio(batchParam);
            LogManager.GetLogger("RMC_Performance_Logger")
                .Performance("DeviceServiceBase", "ImportRadioToServer().ImportRadio() End");

            return dto;
        }

        /// <summary>
        /// Builds the job label from the file name without its folder or extension, adding the
        /// serial in brackets when there is one. For example, "D:\in\radio1.ctb" with "SN1" gives
        /// "radio1(SN1)", and with an empty serial it gives "radio1".
        /// </summary>
        public string GetJobDescriptionForImportRadio(string filePath, string serialNumber)
        {
            string strJobDesc = Path.GetFileNameWithoutExtension(filePath);
            if (!string.IsNullOrEmpty(serialNumber))
            {
                strJobDesc = strJobDesc + "(" + serialNumber + ")";
            }
            return strJobDesc;
        }

        public RadioSummaryDTO ImportRadioFromCSV(Guid batchJobContainerUuid, ImportRadioFromCSVRequest csvRequest,
            ValidateEntitySet validateEntitySet)
        {
            return ServerAccessor.ImportRadioFromCSV(batchJobContainerUuid, csvRequest, validateEntitySet);
        }

        /// <summary>
        /// Queues applying default values to one radio; a null radio returns null. The validate set
        /// always lists the device with its radio timestamp, and adds the working codeplug with its
        /// codeplug timestamp only when the radio has one.
        /// </summary>
        public RadioSummaryDTO ApplyMVO(Guid batchJobContainerUuid, RadioBase radio, KeyValuePair<Radio, Codeplug> defaultValues)
        {
            if (radio == null)
            {
                return null;
            }
            ValidateEntitySet vd = new ValidateEntitySet();
            vd.RelatedObject = radio.DeviceUuid;
            vd.Type = ValidateFieldType.Duplicated;
            vd.ValidateEntityList = new List<ValidatedField>();

            ValidatedField vfDevice = new ValidatedField()
            {
                Uuid = radio.DeviceUuid,
                Type = ValidateFieldType.Duplicated,
                Timestamp = radio.RadioTimestamp
            };
            vd.ValidateEntityList.Add(vfDevice);

            if (radio.WorkingCodeplugUUID != null)
            {
                ValidatedField vfCodeplug = new ValidatedField()
                {
                    Uuid = (Guid)radio.WorkingCodeplugUUID,
                    Type = ValidateFieldType.Redefined,//BatchJobLoader use this type to filter codeplug entities
                    Timestamp = radio.CodeplugTimestamp
                };
                vd.ValidateEntityList.Add(vfCodeplug);
            }

            // The job description is the ApplyMVO resource text, then ": ", then the serial, so
            // serial SN1 ends the description with ": SN1".
            ApplyMVOBatchJobParameter parameter = new ApplyMVOBatchJobParameter(batchJobContainerUuid,
                radio.DeviceUuid, defaultValues, vd)
            {
                JobDescription = Pritatro.CommonCPS.ResourceRepository.Resources.ApplyMVO + ": " + radio.SerialNumber
            };
            return ServerAccessor.ApplyMVO(parameter);
        }

        public int GetCandidateMVORadioSummaryCount()
        {
            return ServerAccessor.GetCandidateMVORadioSummaryCount();
        }

        /// <summary>
        /// startIndex and length are passed straight to the server; together with the count method
        /// above, they let a caller page through MVO candidates.
        /// </summary>
        public List<RadioSummaryDTO> ListMVOCandidateRadioSummary(int startIndex, int length)
        {
            return ServerAccessor.ListCandidateMVORadioSummary(startIndex, length);
        }

        /// <summary>
        /// The device operation maps the four flags to an ImportOption, which is the value
        /// ValidateCanImportArchive and ImportRadioToServer take.
        /// </summary>
        public ImportOption GetImportOption(bool isCreateRadio, bool isCreateTemplate, bool isCreateConfig, bool isApply)
        {
            return ServiceContainer.Instance.DeviceOperation.GetImportOption(isCreateRadio, isCreateTemplate, isCreateConfig, isApply);
        }

        public bool CanImportRadio(bool isCreateRadio, bool isCreateConfig)
        {
            return ServiceContainer.Instance.DeviceOperation.CanImportRadio(isCreateRadio, isCreateConfig);
        }

        /// <summary>
        /// canOverride is filled by the device operation along with the result.
        /// </summary>
        public bool IsInitializeImportRadio(out bool canOverride)
        {
            return ServiceContainer.Instance.DeviceOperation.IsInitializeImportRadio(out canOverride);
        }

        /// <summary>
        /// Both version queries delegate to the feature operation with the same two inputs.
        /// </summary>
        public List<string> GetSupportedCodelugVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio)
        {
            return RadioFeatureOperationFactory.GetInstance().GetSupportedCodelugVersion(productFamily, maxCodeplugVersionOfRadio);
        }

        public List<string> GetSupportedCodelugVersion_forUpgradeCPVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio)
        {
            return RadioFeatureOperationFactory.GetInstance().GetSupportedCodelugVersion_forUpgradeCPVersion(productFamily, maxCodeplugVersionOfRadio);
        }

        /// <summary>
        /// Reads the default region from registry and settings; the result is nullable.
        /// </summary>
        public RegionName? GetDefaultRegion()
        {
            return RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetDefaultRegion();
        }

        public List<string> GetMandatorySetsList(PACType productLine)
        {

            // The device operation must be a ConfigDeviceOperation here, because the mandatory
            // sets list comes from it for the given product line.
            ConfigDeviceOperation configDevice = (ConfigDeviceOperation)ServiceContainer.Instance.DeviceOperation;

            if (configDevice != null)
            {
                return configDevice.GetMandatorySetsList(productLine);
            }

            return null;
        }

        /// <summary>
        /// Both CSV helpers delegate to the device operation, passing warningList by ref so it can
        /// add warnings, and passing on the cache they are given.
        /// </summary>
        public ImportRadioFromCSVRequest HandleTemplateAndConfigForImportCSV(Radio existedRadio
                                                        , string templateName
                                                        , string configName
                                                        , string copiedRadioSN
                                                        , ImportRadioFromCSVRequest radioRq
                                                        , ImportCsvCache cache
                                                        , ref List<string> warningList)
        {
            return ServiceContainer.Instance.DeviceOperation.HandleTemplateAndConfigForImportCSV(existedRadio,
                templateName, configName, copiedRadioSN, radioRq, cache, ref warningList);
        }

        public ImportRadioFromCSVRequest HandleIPProgramSystemForImportCSV(Radio existedRadio
                                                             , string ipProgramSystem
                                                             , string copiedRadioSN
                                                             , ImportRadioFromCSVRequest radioRq
                                                             , ImportCsvCache cache
                                                             , ref List<string> warningList)
        {
            return ServiceContainer.Instance.DeviceOperation.HandleIPProgramSystemForImportCSV(existedRadio,
                ipProgramSystem, copiedRadioSN, radioRq, cache, ref warningList);
        }

        /// <summary>
        /// Adds a read or write job to the batch container; readWriteJobContainerUuid may be null.
        /// </summary>
        public Job ScheduleJob(Guid batchJobContainerUuid, Guid? readWriteJobContainerUuid,
            JobRequest jobRq, ValidateEntitySet validateSet)
        {
            return ServerAccessor.AddReadWriteJob(batchJobContainerUuid, readWriteJobContainerUuid, jobRq, validateSet);
        }

        /// <summary>
        /// Starts from the set that GetValidateSet builds for the radio, then adds the last job,
        /// current codeplug and working codeplug, each only when present. For example, a radio with
        /// no last job and only a working codeplug gets that base set plus the working codeplug's
        /// entry.
        /// </summary>
        public virtual ValidateEntitySet BuildValidateSetForScheduleJob(Radio radio, Codeplug currentCodeplug, Codeplug workingCodeplug)
        {
            var validateSet = Utility.GetValidateSet(radio, null);
            if (radio.LastJob != null)
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, radio.LastJob);
            }

            if (currentCodeplug != null)
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, currentCodeplug);
            }

            if (workingCodeplug != null)
            {
                Utility.AppendValidatedField(validateSet.ValidateEntityList, workingCodeplug);
            }

            return validateSet;
        }
        /// <summary>
        /// Hook called during import; by default every codeplug is accepted.
        /// </summary>
        protected virtual bool IsSupportedLanguagePack(Codeplug cp)
        {
            return true;
        }
        /// <summary>
        /// The feature operation reads the voice packages from the codeplug, and they are passed to
        /// UploadVAPackages.
        /// </summary>
        protected virtual void UploadVA(Codeplug cp)
        {
            List<Package> packageList = RadioFeatureOperationFactory.GetInstance().GetVAPackages(cp);
            UploadVAPackages(packageList);
        }
        /// <summary>
        /// Text-to-speech packages from the codeplug go to UploadTTSPackages here.
        /// </summary>
        protected virtual void UploadTTSVA(Codeplug cp)
        {
            List<Package> packageList = RadioFeatureOperationFactory.GetInstance().GetTTSPackages(cp);
            UploadTTSPackages(packageList);
        }
        /// <summary>
        /// CA certificate packages from the codeplug go to UploadCACertificatePackages;
        /// ImportRadioToServer does not call this hook.
        /// </summary>
        protected virtual void UploadCACertificates(Codeplug cp)
        {
            List<Package> packageList = RadioFeatureOperationFactory.GetInstance().GetCACertificatePackages(cp);
            UploadCACertificatePackages(packageList);
        }
        protected virtual void UploadTTS(Codeplug cp)
        {
            //Get TTS in Codeplug and upload it to server
            List<Package> packageList = RadioFeatureOperationFactory.GetInstance().GetTTSPackages(cp);
            // The text-to-speech packages are sent through UploadVAPackages, whereas UploadTTSVA
            // uses UploadTTSPackages.
            UploadVAPackages(packageList);
        }

        /// <summary>
        /// Rejects an import whose model differs from the existing radio, naming the existing
        /// serial. Otherwise it returns true, since a failure is signalled only by the exception.
        /// </summary>
        protected virtual bool ValidateIncompitableData(Radio existingDevice, Radio importingDevice)
        {
            if (existingDevice.ModelNumber != importingDevice.ModelNumber)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.DeviceSelectedIncompatible,
                       new string[] { existingDevice.SerialNumber }));
            }

            return true;
        }

        /// <summary>
        /// Runs the export through the feature operation once a current codeplug is confirmed; a
        /// null current codeplug throws NullCodeplug.
        /// </summary>
        private void DoExportCodeplug(Radio existingDevice, string filePathName, string fieldError)
        {
            if (existingDevice.CurrentCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullCodeplug);
            }
            if (existingDevice.CurrentCodeplug != null)
            {
                RadioFeatureOperationFactory.GetInstance().ExportDevice(existingDevice, filePathName, fieldError);
                return;
            }
            throw new LegacyCommonException(CommonErrorCode.ExportCodeplugError,
                Pritatro.CommonCPS.ResourceRepository.Resources.RMC_ExportCodeplug_Error, null);
        }
    }
}
