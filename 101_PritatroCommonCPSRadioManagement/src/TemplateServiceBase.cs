using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// An abstract class of internal Service layer for Template
    /// </summary>
    public abstract class TemplateServiceBase : ServiceBase, ITemplateService, IService
    {
        #region Data

        /// <summary>
        /// A background worker of parsing template file.
        /// </summary>
        protected BackgroundWorker progressWorker = null;

        /// <summary>
        /// Indicates whether the IO action should be started.
        /// </summary>
        protected bool isReadingArchive = false;

        /// <summary>
        /// The default name of the new template.
        /// </summary>
        protected string suggestedTemplateName;

        /// <summary>
        /// To store the template content during importing process.
        /// </summary>
        protected Template importingTemplate;

        /// <summary>
        /// To store the progress value while reading template file.
        /// </summary>
        protected int readArchiveProgress = 0;

        #endregion

        /// <summary>
        /// Check whether the clone operation is valid.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="rd"></param>
        /// <param name="cmdType"></param>
        /// <returns></returns>
        public abstract bool CloneCheck(Template template, Radio rd, CommandType? cmdType = null);

        /// <summary>
        /// Get the template file type of upper version that supported by current CPS.
        /// </summary>
        /// <returns></returns>
        public abstract string GetArchieveFileTypeOfPAC();

        /// <summary>
        /// Prepare upload template and upload template to archive(such as PAC, RSS file)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="targetDevice"></param>
        /// <param name="isApply">to check the operation type is 'apply template' or 'edit template' by template id</param>
        /// <returns></returns>
        public abstract List<RadioFeatureRequest> PrepareUploadTemplateAndRadio(Template source, Radio targetDevice, bool isApply = true);

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateServiceBase"/> class.
        /// </summary>
        /// <param name="serverAccessor">a accessor of server.</param>
        /// <param name="validationServiceBase">service used for data validation</param>
        protected TemplateServiceBase(IServerAccessor serverAccessor, IValidationServiceBase validationServiceBase): base(serverAccessor, validationServiceBase)
        {
        }

        /// <summary>
        /// Read template from server by name.
        /// </summary>
        /// <param name="templateName">a <see cref="string"/> of template name</param>
        /// <returns>a <see cref="Template"/></returns>
        public Template GetTemplateByName(string templateName)
		{
            // The name list holds exactly one entry, so at most the first match is used; a null or
            // empty result yields null rather than an exception.
            List<string> names = new List<string>() { templateName };
            var list = ServerAccessor.GetTemplateListByNameList(names);
            if (list != null && list.Any())
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Open the template archive for editing in CPS.
        /// </summary>
        /// <param name="temp">the <see cref="TemplateBase"/> of template</param>
        /// <param name="error">Once does not have any error, here returns empty string. Otherwise, here return the detailed error string. </param>
        public void EditTemplate(TemplateBase temp, out string error)
        {
			if (temp == null)
			{
                throw new ArgumentNullException("temp");
			}
            error = string.Empty;

            // The second argument asks for the full template record, since the file uuid is read
            // from it below.
            Template rawTemp = this.ServerAccessor.GetTemplate(temp.TemplateID,true);
            if (rawTemp == null)
            {
                // A missing template is reported through the out error instead of throwing, so
                // callers must check the error string even when no exception is raised.
                error = "The template has been removed";
                return;
            }
            // FileUuid is read with Value, so a template record without a stored file throws here
            // rather than reaching the missing-archive branch.
            byte[] content = this.ServerAccessor.GetFileContent(rawTemp.FileUuid.Value);
            if (content != null)
            {
                ((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).EditTemplateByCPS(content, null, rawTemp);
            }
            else
            {
                error = Resources.RMC_EditCodeplug_MissArchive;
            }
        }

		/// <summary>
		/// Get radios list by uuids
		/// </summary>
		/// <param name="radioIdList"></param>
		/// <returns></returns>
		public IList<Radio> GetRadioList(IList<Guid> radioIdList)
		{
			return this.ServerAccessor.GetRadioList(radioIdList);
		}

        /// <summary>
        /// Delete template on server by id.
        /// </summary>
        /// <param name="batchJobContainer">the <see cref="Guid"/> of parent batch job</param>
        /// <param name="template">the <see cref="TemplateBase"/> of template</param>
        public bool DeleteTemplate(Guid batchJobContainer, TemplateBase template)
        {
            // Delete is guarded by the template's own timestamp, so the server can refuse the
            // delete when another user changed the template after it was loaded.
            var entitySet = new ValidateEntitySet
            {
                RelatedObject = template.TemplateID,
                Type = ValidateFieldType.Template,
                ValidateEntityList = new List<ValidatedField>()
                {
                    new ValidatedField()
                    {
                        Uuid = template.TemplateID,
                        Type = ValidateFieldType.Template,
                        Timestamp = template.TimeStamp
                    }
                }
            };

            return ServerAccessor.DeleteTemplate(batchJobContainer, template.TemplateID, entitySet, template.Name);
        }

        public void TryDeleteTemplate(Guid templateUuid)
        {
            try
            {
                // Best-effort delete with no validation set or name; any failure is swallowed, so
                // callers get no signal whether the template still exists.
                ServerAccessor.DeleteTemplate(null, templateUuid, null, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save template to server.
        /// </summary>
        /// <param name="temp">the <see cref="Template"/> of template to be saved</param>
        /// <param name="fileContent">content of the template file</param>
        public TemplateSummary SaveTemplate(Template temp, byte[] fileContent)
        {
            // serialize and upload the template file
            if (fileContent != null)
            {
                // The file must be uploaded first because the template record stores only the
                // returned file uuid; saving the template before this would leave FileUuid unset.
                RMFile rmFile = this.ServerAccessor.AddFileContent(fileContent);
                temp.FileUuid = rmFile.Uuid;
            }
            else
            {
                // A null content never reaches the server, so no template is saved without a file.
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotGetFile, "Can not get file content");
            }

            // send the template to server
            ValidateEntitySet validateSet = new ValidateEntitySet()
            {
                ValidateEntityList = new List<ValidatedField>()
            };

            // The validation set carries the template's current timestamp so the save is rejected
            // when the server copy changed in the meantime.
            var field = Utility.GetValidatedField(temp);
            validateSet.ValidateEntityList.Add(field);

            validateSet.RelatedObject = temp.Uuid;
            validateSet.Type = ValidateFieldType.Template;

            return this.ServerAccessor.SaveTemplate(temp, validateSet);
        }
        /// <summary>
        /// Edit template fileds based on input conditions.
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="timeStamp"></param>
        /// <param name="fieldValues"></param>
        /// <returns></returns>

        public TemplateSummary EditTemplateFields(Guid uuid, byte[] timeStamp,
            IList<KeyValuePair<TemplateFieldType, object>> fieldValues)
        {
            // Same single-entity validation shape as SaveTemplate, but built from the
            // caller-supplied uuid and timestamp instead of a loaded template.
            ValidateEntitySet validateSet = new ValidateEntitySet()
            {
                ValidateEntityList = new List<ValidatedField>()
            };

            ValidatedField field = new ValidatedField()
            {
                Uuid = uuid,
                Type = ValidateFieldType.Template,
                Timestamp = timeStamp
            };
            validateSet.ValidateEntityList.Add(field);

            validateSet.RelatedObject = uuid;
            validateSet.Type = ValidateFieldType.Template;

            return this.ServerAccessor.EditTemplate(uuid, fieldValues, validateSet);
        }

        /// <summary>
        /// Check whether the template name has been changed.
        /// </summary>
        /// <param name="template">the template to be checked</param>
        /// <returns>
        /// If the name has been changed, return true; otherwise return false
        /// </returns>
        public bool IsTemplateNameChanged(TemplateBase template)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            var rawTemp = this.ServerAccessor.GetTemplate(template.TemplateID);
            if (rawTemp == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.TemplateNotExist);
            }

            // Ordinal comparison, so a change in letter case alone counts as a rename.
            if (string.Equals(rawTemp.Name, template.Name, StringComparison.Ordinal))
            {
                return false;
            }
            // A blank new name is treated as unchanged rather than as a rename to empty.
            if (string.IsNullOrWhiteSpace(template.Name))
            {
                // after update, the template name could be empty
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parse the template file.
        /// </summary>
        /// <param name="filePath">the file path of template</param>
        /// <param name="password">the password of template file </param>
        /// <param name="ignorPwdValidation">true - ignore password restriction</param>
        /// <returns></returns>
        public Template ParseTemplateFile(string filePath, string password, bool ignorPwdValidation = false)
        {
            return ((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).ParseTemplateFile(filePath, password, ignorPwdValidation);
        }

        /// <summary>
        /// Import template to server
        /// 1. Call CPS to take over the job to parse and compile the template to radio file.
        /// 2. Send template information together with template archive radio file to the Crunch.
        /// </summary>
        /// <param name="jobContainerGuid">the <see cref="Guid"/> of the batch job</param>
        /// <param name="filePath">file path of the archive to be imported</param>
        /// <param name="template">the <see cref="Template"/> of template to be imported</param>
        /// <returns>the <see cref="TemplateSummary"/> of the imported template</returns>
        public TemplateSummary ImportToServer(Guid jobContainerGuid, string filePath,
            Template template)
        {
            // Step 1: call CPS to preprocess the archive: create device and compile the template.
            template = (ServiceContainer.Instance.DeviceOperation as ITemplateDeviceOperation).PreImportTemplateToServer(filePath, template);

            // Step 2: Send template information together with template archive radio file to the server.
            UpLoadVAFile(template);
            // The upload hooks run before ImportTemplate, so overrides can attach their files to
            // the template that is then sent to the server.
            UpLoadCACertificateFile(template);
            return this.ServerAccessor.ImportTemplate(jobContainerGuid, template);
        }

        /// <summary>
        /// The base implementation is a no-op; override to add extra uploads during import.
        /// </summary>
        public virtual void UpLoadVAFile(Template template)
        {
            //Do nothing, child class can override this function to upload VA files
        }

        public virtual void UpLoadCACertificateFile(Template temp)
        {
        }

        #region Template

        /// <summary>
        /// Precheck a flag which indicates whether the operation should be continued or not.
        /// </summary>
        /// <param name="rawTemplate"></param>
        /// <param name="rawRadio"></param>
        /// <param name="cmdType"></param>
        /// <param name="orignalTemplateUuid"></param>
        /// <param name="localDevices"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool PrecheckForApplyTemplate(Template rawTemplate, Radio rawRadio, CommandType cmdType, Guid orignalTemplateUuid,
            RadioBase localDevices, out string error)
        {
            error = string.Empty;

            // Precheck whether the radio job state is pending or running
            bool result = false;
            // Only EditTemplate and ApplyTemplate are accepted; any other command type throws
            // NotSupportedException.
            if (cmdType == CommandType.EditTemplate)
            {
                result = PrecheckForSaveTemplate(rawRadio, orignalTemplateUuid, out error);
            }
            else if (cmdType == CommandType.ApplyTemplate)
            {
                result = PrecheckForSelectTemplate(rawRadio, localDevices, out error);
            }
            else
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "PrecheckForApplyTemplate unhandle operation! {0}", cmdType));
            }

            // CloneCheck is skipped when the job or timestamp precheck already failed, and the
            // error from that precheck is returned unchanged.
            if (!result)
            {
                return false;
            }

            // Precheck whether the radio job state is pending or running, or any other limitations
            string errId = string.Empty;
            try
            {
                result = CloneCheck(rawTemplate, rawRadio, cmdType);
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                result = false;
                // These two codes carry a message meant for display, so it is shown as is; other
                // codes are mapped to text through their resource id.
                if (ex.ErrorCode == (long)Pritatro.Common.LegacyCustomException.CommonErrorCode.CPSPasswordNotSet
                    || ex.ErrorCode == (long)Pritatro.Common.LegacyCustomException.CommonErrorCode.DeviceModelMisMatch)
                {
                    errId = ex.Message;
                }
                else
                {
                    errId = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId);
                }
            }

            // Both a false CloneCheck and a caught exception end here; the generic failure text is
            // used only when no specific message was obtained.
            if (!result)
            {
                if (string.IsNullOrEmpty(errId))
                {
                    errId = Resources.FailedToApplyTemplate;
                }
                error = errId;
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when all three hold: the firmware upgrade from current to working codeplug
        /// cannot carry a language pack, the template's language index decodes to a non-empty id,
        /// and the working firmware supports language packs.
        /// </summary>
        private static bool DontSupportWriteLanguagePack(Radio rawRadio, APXTemplate apxTemplate)
        {
            return !((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).CheckAstroUpgradeWithLanugagePackIsSupported(rawRadio.CurrentCodeplug.FirmwareVersion, rawRadio.WorkingCodeplug.FirmwareVersion)
                    && !string.IsNullOrEmpty(((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).AstroDecodeLanguageIndexToLPID(apxTemplate.LanguageIndex))
                    && ((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).CheckIsSupportedLanguagePack(rawRadio.WorkingCodeplug.FirmwareVersion);
        }

        /// <summary>
        /// GetRadioInfoForApplyTemplate
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="rawTemplate"></param>
        /// <returns></returns>
        public RadioInfoForApplyTemplate GetRadioInfoForApplyTemplate(Radio rd, Template rawTemplate)
        {
            RadioInfoForApplyTemplate rd4AT = new RadioInfoForApplyTemplate();
            IList<RadioFeatureRequest> radioFeaturesList = null;
            int cfsModelType = 0;
            // License features are gathered only for a radio with no working codeplug or with no
            // template on it; otherwise FeaturesList stays null and CfsModelType stays 0.
            if (rd.WorkingCodeplug == null || rd.WorkingCodeplug.Template == null)
            {
                radioFeaturesList = GetRadioLicenseFeatures(rd, rawTemplate, out cfsModelType);
            }

            rd4AT.FeaturesList = radioFeaturesList;
            rd4AT.RadioUuid = rd.Uuid;
            rd4AT.CfsModelType = cfsModelType;

            return rd4AT;
        }

        /// <summary>
        /// GetValidateEntitySetForApplyTemplate
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="rawTemplate"></param>
        /// <returns></returns>
        public ValidateEntitySet GetValidateEntitySetForApplyTemplate(Radio rd, Template rawTemplate)
        {
            // Collects timestamps of the radio, its last job, working and current codeplugs and
            // the template, so the apply is refused if any of them changed. Radio and template
            // entries are always present; the others only when set.
            ValidateEntitySet entitySet = new ValidateEntitySet()
            {
                RelatedObject = rd.Uuid,
                Type = ValidateFieldType.Radio,
                ValidateEntityList = new List<ValidatedField>()
            };
            ValidatedField field = Utility.GetValidatedField(rd);
            if (field == null)
            {
                // A missing validation field for any present entity aborts building the set
                // instead of sending a partial set.
                throw new Exception();
            }
            entitySet.ValidateEntityList.Add(field);

            if (rd.LastJob != null)
            {
                field = Utility.GetValidatedField(rd.LastJob);
                if (field == null)
                {
                    throw new Exception();
                }
                entitySet.ValidateEntityList.Add(field);
            }

            if (rd.WorkingCodeplug != null)
            {
                field = Utility.GetValidatedField(rd.WorkingCodeplug);
                if (field == null)
                {
                    throw new Exception();
                }
                entitySet.ValidateEntityList.Add(field);
            }
            if (rd.CurrentCodeplug != null)
            {
                field = Utility.GetValidatedField(rd.CurrentCodeplug);
                if (field == null)
                {
                    throw new Exception();
                }
                entitySet.ValidateEntityList.Add(field);
            }

            field = Utility.GetValidatedField(rawTemplate);
            if (field == null)
            {
                throw new Exception();
            }
            entitySet.ValidateEntityList.Add(field);

            return entitySet;
        }

        /// <summary>
        /// Apply template on server.
        /// </summary>
        /// <param name="batchJobContainerUuid">the <see cref="Guid"/> of the batch job</param>
        /// <param name="templateUuid">template uuid</param>
        /// <param name="radioInfo">the radio and the features it should be assigned</param>
        /// <param name="batchOpName">the batch operation name</param>
        /// <param name="entitySet">the entities to validate</param>
        /// <returns></returns>
        public KeyValuePair<RadioSummaryDTO, TemplateSummary> ApplyTemplateToRadio(Guid batchJobContainerUuid, Guid templateUuid, RadioInfoForApplyTemplate radioInfo, string batchOpName, ValidateEntitySet entitySet)
        {
            return this.ServerAccessor.ApplyTemplateToRadio(batchJobContainerUuid, templateUuid, radioInfo, batchOpName, entitySet);
        }

        public IList<RadioFeatureRequest> GetRadioLicenseFeatures(Radio radio, Template target, out int cfsModelType)
        {
            return RadioFeatureOperationFactory.GetInstance().PopulateRadioFeaturesFromCodeplug(radio, target, out cfsModelType);
        }

        /// <summary>
        /// Precheck before saving template to radio or apply template.
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="orignalTemplateUuid"></param>
        /// <param name="error"></param>
        /// <returns>Precheck result</returns>
        public bool PrecheckForSaveTemplate(Radio rd, Guid orignalTemplateUuid, out string error)
        {
            error = string.Empty;
            bool result = true;
            // check radio job
            if (IsJobProcessingState(rd))
            {
                // Only the job state is checked here; the template uuid argument does not affect
                // the result.
                error = "The Radio have a Job in Scheduled, Pending, Running, or Switchover Required state.";
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Precheck before selecting template for save or apply after modification.
        /// </summary>
        /// <param name="rawDevice"></param>
        /// <param name="device"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool PrecheckForSelectTemplate(Radio rawDevice, RadioBase device, out string error)
        {
            error = string.Empty;

            // check the device is updated by other user?
            if (!rawDevice.Timestamp.CompareTimeStamp(device.RadioTimestamp) ||
                                (rawDevice.LastJob != null && !rawDevice.LastJob.Timestamp.CompareTimeStamp(device.JobTimestamp)) ||
                                (rawDevice.WorkingCodeplug != null && !rawDevice.WorkingCodeplug.Timestamp.CompareTimeStamp(device.CodeplugTimestamp)))
            {
                error = Resources.RMC_Device_Updated_By_Another_User;
                return false;
            }

            return true;
        }

        #endregion Template
    }
}
