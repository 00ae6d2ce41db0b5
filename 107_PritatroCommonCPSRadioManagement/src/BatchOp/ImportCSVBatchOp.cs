/*
 * Imports radios from a parsed CSV file on a background worker, one record at a time. Each record
 * is turned into an import request by PopulateToRadio, using the request object supplied by the
 * subclass. AddDevice then looks up any existing radio by serial number. The request's group,
 * comments, template, configuration and IP program system are adjusted, the result is validated,
 * and the radio is either imported or updated through the device service, or only a warning job is
 * recorded. General packages are loaded once before the loop and are read while records are
 * parsed. A failed record becomes a fail job and the loop moves on, except for
 * NoValidationForNull, which ends the whole run. Subclasses change behaviour through the virtual
 * hooks, whose defaults mostly do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web.Script.Serialization;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using PacIdentifier = Pritatro.CommonCPS.Server.CommonDBConstants.PacIdentifier;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Base batch operation for CSV radio import; subclasses supply the PAC identifier used for
    /// header mapping and the concrete request type, and may override the validation and conversion
    /// hooks.
    /// </summary>
    public abstract class ImportCSVBatchOp : ImportFileToGridBatchOpBase
    {
        /// <summary>
        /// Group the import was started from; CheckGroupNameBeforeImportingFromFile resolves each
        /// record's group name relative to it.
        /// </summary>
        private Group CurrentGroup { get; }

        protected ImportCSVBatchOp(Group currentGroup, CultureInfo cultureInfo, CsvFile csvFile) : base(csvFile, cultureInfo)
        {
            CurrentGroup = currentGroup;
        }

        /// <summary>
        /// Passed to CsvHeaderConverter so the same CSV header can map to different request
        /// properties per PAC.
        /// </summary>
        protected abstract PacIdentifier Pac { get; }
        /// <summary>
        /// Called once per record at the start of PopulateToRadio, so each record fills a fresh
        /// request object.
        /// </summary>
        protected abstract ImportRadioFromCSVRequest CreateImportCSVRequest();

        /// <summary>
        /// Bundles the request parsed from one record with the values that are not request
        /// properties (names resolved later by the device service) and the headers whose values
        /// held invalid XML characters.
        /// </summary>
        private struct ResultForParsingRecord
        {
            public ImportRadioFromCSVRequest csvRequest;
            public string templateName;
            public IList<string> DelCharFields;
            public string copyFromRadio;
            public string configName;
            public string ipProgramSystemName;
        }

        #region  Check General Package

        /// <summary>
        /// Null unless the CSV headers include PackageDescription or Package; PopulateToRadio
        /// rejects a non-empty package value when this is null or empty.
        /// </summary>
        private List<GeneralPackage> GeneralPackages { get; set; }

        #endregion Check General Package

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            IDeviceService deviceService = ServiceContainer.Instance.RadioService;
            // The worker thread's culture is set first so that later CurrentCulture calls (the
            // PasswordPolicy formatting and the serial-number upper-casing) use the culture chosen
            // for the import.
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            #region  Check General Package

            // True only in package-assignment mode, where the headers are exactly a package column
            // plus RadioId and SerialNumber; in that mode the record must match an existing radio
            // and MVO validation is skipped.
            bool needValidateRadioWithGeneralPackage = false;
            try
            {
                needValidateRadioWithGeneralPackage = InitializeGeneralPackages();
            }
            catch (Exception ex)
            {
                // If loading packages fails, every record is logged as a failed job under its
                // first field, then the exception is rethrown, so the main loop never runs.
                foreach (CsvRecord record in csvFile.Records)
                {
                    string serialNumber = string.Empty;
                    if (record != null && record.Fields.Any())
                    {
                        serialNumber = record.Fields[0];
                    }
                    LegacyCommonException exc = new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, serialNumber, ex.Message));
                    CreateFailJob(exc, serialNumber);
                }

                throw;
            }

            #endregion Check General Package

            foreach (CsvRecord r in csvFile.Records)
            {
                // When the worker thread is canceled, main process should quit
                using (var measure = this.Measurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.MainOperation).AddOrUpdateParameter("Path", r.Fields[0])))
                {
                    ImportRadioFromCSVRequest radioRq;
                    List<string> warningMessages = new List<string>();
                    // Cancellation is checked before each record, and the method returns without
                    // reporting progress for that record.
                    if (CancellationPending)
                    {
                        return;
                    }
                    try
                    {
                        // A record with more fields than headers is rejected; a shorter one is
                        // padded with empty strings so PopulateToRadio can index Headers and
                        // Fields together, and it skips the empty values.
                        if (r.FieldCount > csvFile.HeaderCount)
                        {
                            throw new LegacyCommonException(CommonErrorCode.CsvFieldCountNotMatch);
                        }
                        while (r.FieldCount < csvFile.HeaderCount)
                            r.Fields.Add("");

                        var csvResult = PopulateToRadio(csvFile, r);
                        radioRq = csvResult.csvRequest;
                        // A fresh IgnoreColumns list is created per record; property names added
                        // to it later make CheckIsNeedUpdated skip comparing those properties with
                        // the existing radio.
                        radioRq.IgnoreColumns = new List<string>();

                        string templateName = csvResult.templateName;
                        string configName = csvResult.configName;
                        // This aliases warningMessages and is passed by ref to the service
                        // handlers below, which may replace the list.
                        var warningMsgs = warningMessages;
                        var copyFromRadio = csvResult.copyFromRadio;
                        string ipProgramSystemName = csvResult.ipProgramSystemName;
                        IList<string> delCharFields = csvResult.DelCharFields;

                        Radio existedRadio;
                        using (var addRadioMeasurer = measure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.MainOperation, "Add Radio")))
                        {
                            // Validates and normalizes the serial number and returns the stored
                            // radio with that serial, or null when this record describes a new
                            // radio.
                            existedRadio = AddDevice(radioRq, deviceService);
                        }

                        // In package-assignment mode the record must refer to an existing radio;
                        // the default implementation throws RadioNotFound when it is null.
                        if (needValidateRadioWithGeneralPackage)
                        {
                            ValidateRadioWithGeneralPackage(existedRadio);
                        }

                        using (var checkGroupNameMeasurer = measure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.MainOperation, "Check Group Name")))
                        {
                            // The resolved group name replaces the one from the CSV before
                            // CheckIsNeedUpdated compares it with the radio's current group.
                            radioRq.GroupName = ServiceContainer.Instance.GroupService.CheckGroupNameBeforeImportingFromFile(radioRq.GroupName, CurrentGroup);
                        }

                        // Comments longer than 1024 characters are dropped with a warning, and a
                        // delete marker empties them; an empty Comments cell is added to
                        // IgnoreColumns instead, so the existing comments are left as they are.
                        if (!string.IsNullOrEmpty(radioRq.Comments))
                        {
                            if (radioRq.Comments.Length > 1024)
                            {
                                radioRq.Comments = string.Empty;
                                warningMsgs.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName(() => Resources.RMC_CommentLength_Warning_For_ImportCSV),
                                                                                          (int)WarningMessageID.RMC_CommentLength_Warning_For_ImportCSV));
                            }
                            else if (Utility.IsDeleteChar(radioRq.Comments))
                            {
                                // H2Q00993209 :Should empty Comments field when imported "\s"
                                radioRq.Comments = string.Empty;
                            }
                        }
                        else
                        {
                            // Only the property name is recorded here; CheckIsNeedUpdated reads
                            // IgnoreColumns by the same name.
                            radioRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => radioRq.Comments));
                        }
                        using (var importPrecheckMeasurer = measure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.MainOperation, "Import precheck")))
                        using (ImportCsvCache cache = new ImportCsvCache())
                        {
                            // Template and configuration are resolved before the IP program
                            // system, and both share one cache that is disposed once the precheck
                            // is done; either call may add to warningMsgs.
                            radioRq = deviceService.HandleTemplateAndConfigForImportCSV(existedRadio, templateName, configName, copyFromRadio, radioRq, cache, ref warningMsgs);
                            radioRq = deviceService.HandleIPProgramSystemForImportCSV(existedRadio, ipProgramSystemName, copyFromRadio, radioRq, cache, ref warningMsgs);
                        }
                        // Validate special fields
                        ValidateSpecialFields(radioRq, existedRadio, delCharFields);

                        // A warning set on the request by the service handlers is appended after
                        // the handlers' own warnings.
                        if (radioRq.WarningMsg != null)
                        {
                            warningMsgs.Add(radioRq.WarningMsg);
                        }

                        // The default hook reports no error; an error from an override aborts this
                        // record as a CSV processing failure.
                        GenerateRelatedIPs(radioRq, out string error);
                        if (!string.IsNullOrEmpty(error))
                        {
                            throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, error));
                        }

                        // A failure is raised below only when isValid is false and error holds
                        // text. For example, in the MVO branch in package-assignment mode,
                        // validation is skipped and error stays empty, so the record continues.
                        bool isValid = false;
                        using (var validateField = measure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.MainOperation, "Validate fields")))
                        {
                            if (existedRadio == null)
                            {
                                RadioBase newRd = ModelConverter.ToUiModel(radioRq);
                                isValid = ValidationServiceFactory.UIValidateService.ValidateNewRadio(newRd, out error);
                            }
                            else
                            {
                                // Merges the request's values into the existing radio so that
                                // validation sees the combined result, not the CSV values alone.
                                Radio rect = ModelConverter.UpdateRadioFromCSVRequest(radioRq, existedRadio);

                                // A five-tone ID format failure sets error while isValid stays
                                // false, so the record is rejected below.
                                if (!IsFiveToneIdFormatValid(rect))
                                {
                                    error = Resources.Five_Tone_Id_Format_Error;
                                }
                                else if (ServiceUtility.HasMVO(rect))
                                {
                                    Dictionary<string, string> errors = new Dictionary<string, string>();
                                    {
                                        var importMatrixRq = radioRq;
                                        // MVO validation runs only outside package-assignment
                                        // mode; any errors it reports are surfaced through the
                                        // first entry of the errors dictionary.
                                        if (needValidateRadioWithGeneralPackage == false)
                                        {
                                            isValid = ValidationServiceFactory.UIValidateService.ValidateRadioWithMVOForImportCSV(importMatrixRq, rect, errors);
                                        }
                                    }
                                    if (errors.Any())
                                    {
                                        error = errors.First().Value;
                                    }
                                }
                                else
                                {
                                    RadioBase rd = ModelConverter.ToUiModel(rect, true);
                                    isValid = ValidationServiceFactory.UIValidateService.ValidateNewRadio(rd, out error);
                                }
                            }
                        }
                        if (isValid == false && !string.IsNullOrEmpty(error))
                        {
                            throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, error));
                        }
                        // Only the first collected warning is carried on the request into the
                        // import call or warning job.
                        if (warningMsgs.Any())
                        {
                            radioRq.WarningMsg = warningMsgs[0];
                            warningMsgs.Clear();
                        }
                        using (var importRadioMeasurer = measure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.MainOperation, "Import radio")))
                        {
                            if (existedRadio != null)
                            {
                                // An existing radio whose CSV values match its stored state is not
                                // re-imported; it gets a Warning job instead, which carries the
                                // request's warning message (possibly null).
                                if (CheckIsNeedUpdated(radioRq, existedRadio))
                                {
                                    RadioSummaryDTO radioSumDto = deviceService.ImportRadioFromCSV(JobContainerGuid, radioRq,
                                    CreateValidateEntitySet(existedRadio));
                                    if (radioSumDto != null)
                                    {
                                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>() { ModelConverter.ToUiModel(radioSumDto, true, false) });
                                    }
                                }
                                else
                                {
                                    BatchOperationJob warningJob = new BatchOperationJob
                                    {
                                        JobDescription = existedRadio.SerialNumber,
                                        JobStatus = JobStatus.Warning,
                                        JobContainerUuid = JobContainerGuid,
                                        ErrorCode = null,
                                        WarningMessage = radioRq.WarningMsg
                                    };
                                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(warningJob);
                                }
                            }
                            else
                            {
                                // A new radio is imported only in maintenance mode or when
                                // RadioCentral is off; otherwise the record is skipped silently
                                // but still counted in progress.
                                if ((RuntimeInfo.IsMaintenanceMode || !RuntimeInfo.RadioCentral))
                                {
                                    RadioSummaryDTO radioSumDto = deviceService.ImportRadioFromCSV(JobContainerGuid, radioRq, null);
                                    if (radioSumDto != null)
                                    {
                                        ViewCacheNotifier.NotifyViewCacheAddItems(new List<RadioBase>() { ModelConverter.ToUiModel(radioSumDto, true, false) });
                                    }
                                }
                            }
                        }
                    }
                    catch (CommonException ex)
                    {
                        // NoValidationForNull returns from OnDoWork itself, ending the whole batch
                        // without a job entry or further progress reports.
                        if (ex.ErrorCode == (int)CommonErrorCode.NoValidationForNull)
                        {
                            // Don't update job to UI
                            return;
                        }
                        else
                        {
                            string serialNumber = string.Empty;
                            if (r != null && r.Fields.Any())
                            {
                                serialNumber = r.Fields[0];
                            }
                            // The serial number reported with the failure is the record's first
                            // field, not the normalized request serial.
                            CreateFailJob(ex, serialNumber);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Use the first field as the serial number
                        string serialNumber = string.Empty;
                        if (r != null && r.Fields.Any())
                        {
                            serialNumber = r.Fields[0];
                        }

                        // Unexpected exceptions are wrapped as a CSV processing error that
                        // includes the serial number and the original message.
                        LegacyCommonException exc = new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, serialNumber, ex.Message));
                        CreateFailJob(exc, serialNumber);
                    }
                    // Progress counts each record that finished, whether it succeeded, failed or
                    // was skipped.
                    count++;
                    ReportProgress(count);
                }
            }
        }

        /// <summary>
        /// Default accepts every format; subclasses override it to check the merged radio before
        /// validation.
        /// </summary>
        protected virtual bool IsFiveToneIdFormatValid(Radio existedRadioClone)
        {
            return true;
        }

        #region  Check General Package

        /// <summary>
        /// Loads the package list whenever a package column exists, and returns true only when the
        /// header set is exactly three aliases: a package column, RadioId and SerialNumber. For
        /// example, headers SerialNumber, RadioId and Package give true, and adding Comments gives
        /// false.
        /// </summary>
        private bool InitializeGeneralPackages()
        {
            if (this.csvFile.HeaderAlias.Contains("PackageDescription") || this.csvFile.HeaderAlias.Contains("Package"))
            {
                this.GeneralPackages = this.LocalService.ListGeneralPackages().ToList();

                return this.csvFile.HeaderAlias.Count == 3
                       && this.csvFile.HeaderAlias.Contains("RadioId")
                       && this.csvFile.HeaderAlias.Contains("SerialNumber");
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Default rule for package-assignment mode: the radio must already exist, since packages
        /// are assigned to stored radios only.
        /// </summary>
        protected virtual void ValidateRadioWithGeneralPackage(Radio existedRadio)
        {
            if (existedRadio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioNotFound);
            }
        }

        #endregion Check General Package

        /// <summary>
        /// Validates the serial number, writes the checked value back and mirrors it into DeviceID.
        /// When a stored radio has that serial, its Uuid is copied into the request so the import
        /// targets it, and the service checks that its working codeplug may be overwritten, which
        /// may throw.
        /// </summary>
        protected virtual Radio AddDevice(ImportRadioFromCSVRequest req, IDeviceService service)
        {
            // check serial number
            string serialNum = req.SerialNumber;

            if (!this.ValidateSerialNumber(ref serialNum, out var error))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, error));
            }
            req.SerialNumber = serialNum;

            // Set Device ID by Serial Number
            req.DeviceID = serialNum;

            Radio existedRadio = service.GetRadioBySerialNumber(req.SerialNumber, true);
            if (existedRadio != null)
            {
                req.Uuid = existedRadio.Uuid;
                service.CheckRadioWorkingCodeplugCanBeOverwrite(existedRadio);
            }
            return existedRadio;
        }

        /// <summary>
        /// Returning true means the hook has set the field itself, and PopulateToRadio then skips
        /// the generic property setter; the default handles nothing.
        /// </summary>
        protected virtual bool ResetToDefault(ImportRadioFromCSVRequest req, string fieldName, string value)
        {
            return false;
        }

        /// <summary>
        /// Default hook: generates nothing and reports a null error, which OnDoWork treats as
        /// success.
        /// </summary>
        protected virtual void GenerateRelatedIPs(ImportRadioFromCSVRequest radioRq, out string error)
        {
            error = null;
        }

        /// <summary>
        /// A missing alias is added to IgnoreColumns so the stored alias is kept; a delete marker
        /// sets the alias to null. With a stored alias, CheckIsNeedUpdated then sees null (treated
        /// as empty) against the stored text and flags an update.
        /// </summary>
        protected virtual void ValidateSpecialFields(ImportRadioFromCSVRequest radioRq, Radio existedRadio, IList<string> delCharFields)
        {
            if (radioRq == null)
                return;
            if (radioRq.RadioAlias == null)
            {
                radioRq.IgnoreColumns?.Add(PropertyHelper.GetPropertyName(() => radioRq.RadioAlias));
            }
            else
            {
                if (Utility.IsDeleteChar(radioRq.RadioAlias))
                {
                    radioRq.RadioAlias = default(string);
                }
            }
        }

        /// <summary>
        /// Used for the PasswordPolicy column before trimming; the default maps any value to 0, so
        /// the request receives "0".
        /// </summary>
        protected virtual int ConvertPasswordPolicy(string value)
        {
            return 0;
        }

        /// <summary>
        /// check the radio is need to be updated.
        /// </summary>
        /// <param name="radioRq">import RQ</param>
        /// <param name="existedRadio">existed radio with the same serial number</param>
        /// <returns>true need to be updated, false only need to update Job</returns>
        protected virtual bool CheckIsNeedUpdated(ImportRadioFromCSVRequest radioRq, Radio existedRadio)
        {
            // Each check below can only set the flag; none clears it, so a single difference
            // forces an update.
            bool needUpdateRadio = false;
            if (radioRq.CopiedRadio != null)
            {
                //Should always update when copy from radio or config
                return true;
            }

            if (existedRadio.Group == null)
            {
                if (!string.IsNullOrEmpty(radioRq.GroupName))
                {
                    needUpdateRadio = true;
                }
            }
            else
            {
                // A group name containing '/' is compared as a full path. If the radio's current
                // group has no parent, any path counts as a change; otherwise the path is compared
                // exactly, so "A/B" against a stored path "A/C" triggers an update.
                if (!string.IsNullOrEmpty(radioRq.GroupName) && Array.IndexOf(radioRq.GroupName.ToCharArray(), '/') != -1)
                {
                    if (existedRadio.Group.ParentUuid == null)
                    {
                        needUpdateRadio = true;
                    }
                    else
                    {
                        string fullPath = ServiceContainer.Instance.GroupService.GetGroupFullPath(ModelConverter.ToUiModel(existedRadio, true).CurentGroup.ID);
                        if (!string.Equals(fullPath, radioRq.GroupName))
                        {
                            needUpdateRadio = true;
                        }
                    }
                }
                else
                {
                    // Without '/', only the group's own name is compared; an empty CSV group
                    // against a named group also counts as a change.
                    if (!string.Equals(existedRadio.Group.Name, radioRq.GroupName))
                    {
                        needUpdateRadio = true;
                    }
                }
            }

            // A radio without a working codeplug needs an update whenever the CSV gives a
            // configuration, a template, an alias or comments.
            if (existedRadio.WorkingCodeplug == null)
            {
                if (radioRq.ConfigUuid != null ||
                    radioRq.TemplateUuid != null ||
                    !string.IsNullOrEmpty(radioRq.RadioAlias) ||
                    !string.IsNullOrEmpty(radioRq.Comments))
                {
                    needUpdateRadio = true;
                }
            }
            else
            {
                // Stored values are trimmed before comparison, matching the trimming in
                // PopulateToRadio; for example, a stored alias " Unit1 " equals a CSV alias
                // "Unit1".
                string radioAlias = existedRadio.WorkingCodeplug.RadioAlias?.Trim();
                string callerAlias = (existedRadio.WorkingCodeplug as MatrixCodeplug)?.CallerAlias?.Trim();
                string comments = existedRadio.Comments?.Trim();

                if (radioRq.TemplateUuid != null)
                {
                    if (radioRq.TemplateUuid != existedRadio.WorkingCodeplug.TemplateUuid)
                    {
                        needUpdateRadio = true;
                    }
                }

                if (radioRq.ConfigUuid != null)
                {
                    if (radioRq.ConfigUuid != existedRadio.WorkingCodeplug.ConfigurationUuid)
                    {
                        needUpdateRadio = true;
                    }
                }

                // Null and empty are treated as equal, and columns listed in IgnoreColumns are
                // never compared, so an empty cell cannot trigger an update by itself.
                if ((radioRq.RadioAlias ?? String.Empty) != (radioAlias ?? String.Empty) &&
                    !radioRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => radioRq.RadioAlias)))
                {
                    needUpdateRadio = true;
                }

                // Caller alias exists only on matrix requests and codeplugs; a non-matrix codeplug
                // yields a null stored value, treated as empty.
                if (radioRq is ImportMatrixRadioFromCSVRequest request)
                {
                    if ((request.CallerAlias ?? String.Empty) != (callerAlias ?? String.Empty) &&
                        !radioRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.CallerAlias)))
                    {
                        needUpdateRadio = true;
                    }
                }

                if ((radioRq.Comments ?? String.Empty) != (comments ?? String.Empty) &&
                    !radioRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => radioRq.Comments)))
                {
                    needUpdateRadio = true;
                }

                // The package is compared only when the CSV assigned one; a null ProvisioningUuid
                // leaves the stored package untouched.
                if (radioRq.ProvisioningUuid != null)
                {
                    if (radioRq.ProvisioningUuid != existedRadio.WorkingCodeplug.ProvisioningUuid)
                    {
                        needUpdateRadio = true;
                    }
                }
            }

            return needUpdateRadio;
        }

        /// <summary>
        /// This method is only for ASTRO 25 Loki, used to check the ASTRO IP equals ASTRO GroupName
        /// </summary>
        /// <param name="rd">The radio instance</param>
        /// <returns>ASTRO IP equals ASTRO Group Name or not</returns>
        protected virtual bool ValidateASTROIPGroup(RadioBase rd, out string error)
        {
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Collects validation fields for the radio, for its last job when present and for its
        /// working codeplug when present. A plain Exception is thrown when a field cannot be built,
        /// which the record loop reports as a CSV processing failure.
        /// </summary>
        private ValidateEntitySet CreateValidateEntitySet(Radio existingDevice)
        {
            var vrm = new ValidateEntitySet
            {
                RelatedObject = existingDevice.Uuid,
                Type = ValidateFieldType.UseDB,
                ValidateEntityList = new List<ValidatedField>()
            };
            ValidatedField field = Utility.GetValidatedField(existingDevice);
            if (field == null)
            {
                throw new Exception();
            }
            vrm.ValidateEntityList.Add(field);

            if (existingDevice.LastJob != null)
            {
                field = Utility.GetValidatedField(existingDevice.LastJob);
                if (field == null)
                {
                    throw new Exception();
                }
                vrm.ValidateEntityList.Add(field);
            }

            if (existingDevice.WorkingCodeplug != null)
            {
                field = Utility.GetValidatedField(existingDevice.WorkingCodeplug);
                if (field == null)
                {
                    throw new Exception();
                }
                vrm.ValidateEntityList.Add(field);
            }
            return vrm;
        }

        /// <summary>
        /// Rejects a null or empty serial number and one longer than 10 characters; the base
        /// implementation passes the value back unchanged.
        /// </summary>
        private bool ValidateSerialNumber(ref string serialNumber, out string error)
        {
            error = String.Empty;
            if (string.IsNullOrEmpty(serialNumber))
            {
                error = Resources.Validator_SerialNumberBlank;
                return false;
            }

            if (serialNumber.Length > 10)
            {
                error = Resources.RMC_SerialNumber_Length_Error;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the grid column whose FieldName matches the given string exactly (ordinal,
        /// case-sensitive) and returns its display text, or an empty string when none matches; it
        /// is used only to name the column in error messages.
        /// </summary>
        private string GetColumnNameByFieldName(string fieldName)
        {
            foreach (var item in this.DataGridInfo.Columns)
            {
                if (string.Equals(item.FieldName, fieldName, StringComparison.Ordinal))
                    return item.FieldUIString;
            }
            return String.Empty;
        }

        /// <summary>
        /// Walks each field together with the header at the same index. A header that maps to a
        /// request property is set through reflection; otherwise a fixed set of special headers is
        /// captured into local values. Unknown headers are ignored.
        /// </summary>
        private ResultForParsingRecord PopulateToRadio(CsvFile csvfile, CsvRecord r)
        {
            ResultForParsingRecord result = new ResultForParsingRecord
            {
                DelCharFields = new List<string>()
            };

            string templateName = null;
            string configName = null;
            string ipProgramSystemName = null;
            Guid? packageId = null;
            string packageName = null;
            string copyFromRadioID = null;
            ImportRadioFromCSVRequest req = CreateImportCSVRequest();

            for (int icnt = 0; icnt < r.FieldCount; ++icnt)
            {
                var uiHeader = csvfile.Headers[icnt];
                var value = r.Fields[icnt];

                // Empty cells are skipped entirely, so they never overwrite request defaults, and
                // the padding added in OnDoWork has no effect.
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }

                // The password policy is converted before trimming, and the Password value is the
                // only one left untrimmed, so its leading and trailing spaces are kept.
                if (string.Equals(uiHeader, "PasswordPolicy"))
                {
                    value = ConvertPasswordPolicy(value).ToString(CultureInfo.CurrentCulture);
                }

                if (!string.Equals(uiHeader, "Password"))
                {
                    value = value.Trim();
                }

                // convert header to field
                string fieldName = CsvHeaderConverter.ConvertHeaderToField(uiHeader, Pac);

                // Mapped properties take priority, so the special headers below are reached only
                // when the header has no property for this PAC.
                if (!string.IsNullOrEmpty(fieldName))
                {
                    // An override may handle the field itself; only when it returns false is the
                    // generic setter used.
                    if (!ResetToDefault(req, fieldName, value))
                    {
                        try
                        {
                            Utility.SetGeneralPropertyValue(fieldName, value, req);
                        }
                        catch (CommonException ex)
                        {
                            // A value with invalid XML characters is not fatal: its header is
                            // recorded in DelCharFields and parsing goes on. Other
                            // CommonExceptions propagate unchanged, and any other error is
                            // reported against the column's display name.
                            if (ex.ErrorCode == (int)CommonErrorCode.XmlInvalidCharException)
                            {
                                result.DelCharFields.Add(uiHeader);
                                continue;
                            }
                            else
                            {
                                throw;
                            }
                        }
                        catch (Exception)
                        {
                            string columnName = GetColumnNameByFieldName(uiHeader);
                            throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, columnName));
                        }
                    }
                }
                else if (string.Equals(uiHeader, "TemplateName"))
                {
                    templateName = value;
                }
                else if (string.Equals(uiHeader, "ConfigurationName"))
                {
                    configName = value;
                }
                else if (string.Equals(uiHeader, "IPProgramSystemAlias"))
                {
                    ipProgramSystemName = value;
                }
                else if (string.Equals(uiHeader, "PCRDeviceCertificateInfo"))
                {
                    try
                    {
                        // Certificate JSON is parsed only under the PCR PAC, where the request is
                        // expected to be a matrix request; under other PACs the column is ignored.
                        if (RuntimeInfo.PACIdentifier == Global.PACIdentifier.PCR)
                        {
                            var certInfos = new JavaScriptSerializer().Deserialize<List<ImportPCRDeviceCertificateFromCSVRequest>>(value);
                            ((ImportMatrixRadioFromCSVRequest)req).PCRDeviceCertificates = certInfos;
                        }
                    }
                    catch (Exception)
                    {
                        string columnName = GetColumnNameByFieldName(uiHeader);
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ExceptionDuringProcessingCSV, columnName));
                    }
                }
                else if (string.Equals(uiHeader, "CopyFromRadio"))
                {
                    copyFromRadioID = value;
                }
                else if (string.Equals(uiHeader, "ModelNumber") && (RuntimeInfo.PACIdentifier == Global.PACIdentifier.MXM || RuntimeInfo.PACIdentifier == Global.PACIdentifier.PCR))
                {
                    // Model number is ignored for MXM and PCR imports.
                    continue;
                }
                else if (string.Equals(uiHeader, "ProductIdentifier"))
                {
                    // Product identifier is kept only for TELTERA, where the request is cast to
                    // the TELTERA request type.
                    if (RuntimeInfo.PACIdentifier == Global.PACIdentifier.TELTERA)
                    {
                        ((ImportTELTERARadioFromCSVRequest)req).ProductIdentifier = value;
                    }
                }
                else if (uiHeader.Equals("PackageDescription") || uiHeader.Equals("Package"))
                {
                    // A package value must match a loaded package exactly, by description or by
                    // name depending on the column; any mismatch, or no loaded packages, fails the
                    // record with NoRecordInImportCSV. If both columns are present, the later one
                    // wins.
                    if (this.GeneralPackages != null && this.GeneralPackages.Any())
                    {
                        GeneralPackage currentPackage = null;
                        if (uiHeader.Equals("PackageDescription"))
                        {
                            currentPackage = this.GeneralPackages.FirstOrDefault(p => p.Description.Equals(value));
                        }
                        else if (uiHeader.Equals("Package"))
                        {
                            currentPackage = this.GeneralPackages.FirstOrDefault(p => p.Name.Equals(value));
                        }
                        if (currentPackage != null)
                        {
                            packageId = currentPackage.Uuid;
                            packageName = currentPackage.Name;
                        }
                        else
                        {
                            throw new LegacyCommonException(CommonErrorCode.NoRecordInImportCSV);
                        }
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.NoRecordInImportCSV);
                    }
                }
            }

            // Serial number and copy-from radio ID are upper-cased with the thread culture set in
            // OnDoWork, so serial lookups ignore the case used in the CSV.
            req.SerialNumber = req.SerialNumber?.ToUpper(CultureInfo.CurrentCulture);
            // Package fields are always assigned and stay null when the CSV has no package column,
            // which CheckIsNeedUpdated treats as no package change.
            req.ProvisioningUuid = packageId;
            req.ProvisioningName = packageName;
            result.csvRequest = req;
            result.templateName = templateName;
            result.copyFromRadio = copyFromRadioID?.ToUpper(CultureInfo.CurrentCulture);
            result.configName = configName;
            result.ipProgramSystemName = ipProgramSystemName;
            return result;
        }
    }
}
