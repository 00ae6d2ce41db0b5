/*
 * Imports a list of radio archive files one at a time on a batch worker, parsing each into a Radio
 * and handing it to the device service to store on the server. For each path it finds the file and
 * archive passwords by file name. It parses .ctb2/.xctb archives through ConfigEditorService and
 * other files through the device service, and in RadioCentral mode it checks the product family.
 * Unless the import is configuration-only, it trims and validates the radio and asks whether it
 * overrides an existing one. A successful import tells the view cache to add or update the item,
 * while a failure records a BatchOperationJob under JobContainerGuid. Every file the loop reaches
 * advances progress by one, and the loop stops early on cancellation or after an ISID mismatch
 * error.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Cryptography;
using IOPath = System.IO.Path;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Each item in SelectedItems is a file path, and Type and JobName identify the job as a
    /// configuration import.
    /// </summary>
    public class ImportArchiveBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// The import option the caller chose. A single file can still be downgraded to
        /// configuration-only through a local copy, so this field does not change between files.
        /// </summary>
        private readonly ImportOption _importOp;

        /// <summary>
        /// The next three dependencies come from the test parameters when given and otherwise from
        /// the production factories and containers.
        /// </summary>
        private readonly RMCBLL.Interfaces.IFeatureOperations _featureOperations;
        private readonly IDeviceService _deviceService;
        private readonly ILog _logger;
        /// <summary>
        /// Passed to ToUiModel when the imported radio is converted for the view cache.
        /// </summary>
        private readonly bool _usedInTest;

        public ImportArchiveBatchOp(IList<string> filePath, Guid? groupID, OverwriteOption? overwriteOption,
            ObservableCollection<FileAndArchivePasswordPair> readPasswordDictionary, ImportOption importOp,
            ImportArchiveBatchOpTestParams importArchiveBatchOpTestParams = null) : base(importArchiveBatchOpTestParams?.AbstractBatchOpTestParams)
        {
            SelectedItems = filePath;
            GroupID = groupID;
            OverwriteOption = overwriteOption;
            ReadPasswordDictionary = readPasswordDictionary;
            _importOp = importOp;

            // Each dependency falls back on its own, so a test parameters object may supply some
            // members and leave others null.
            _featureOperations = importArchiveBatchOpTestParams?.FeatureOperations ?? RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            _deviceService = importArchiveBatchOpTestParams?.DeviceService ?? ServiceContainer.Instance.RadioService;
            _logger = importArchiveBatchOpTestParams?.Logger ?? LogManager.GetLogger(LoggerName.RMCLoggerName);
            // True whenever a test parameters object is passed, even if all its members are null.
            _usedInTest = importArchiveBatchOpTestParams != null;
        }

        public override
            Pritatro.CommonCPS.Server.CommonDBConstants.JobType
            Type
        {
            get { return Pritatro.CommonCPS.Server.CommonDBConstants.JobType.PackageManagement_ImportConfig; }
        }

        public override string JobName
        {
            get { return Pritatro.CommonCPS.ResourceRepository.Resources.ImportRadioJobName; }
        }

        /// <summary>
        /// May be null. It is passed unchanged to both ValidateCanImportArchive and
        /// ImportRadioToServer.
        /// </summary>
        private Guid? GroupID { get; }

        /// <summary>
        /// A null value is treated like Overwrite_Never when wouldOverride is computed.
        /// </summary>
        private OverwriteOption? OverwriteOption { get; }

        /// <summary>
        /// Matched against each path's file name without extension. May be null, in which case both
        /// passwords stay null.
        /// </summary>
        private ObservableCollection<FileAndArchivePasswordPair> ReadPasswordDictionary { get; }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int processedCount = 0;
            // Set only when the server reports an ISID mismatch. It is checked at the start of the
            // next file, so the remaining paths are neither imported nor recorded as jobs.
            bool isNoRightToImport = false;

            foreach (string filePath in SelectedItems)
            {
                // The ?. operator keeps measurement optional: with no Measurer, every nested
                // measurer is null and the using blocks do nothing.
                using (IAutomaticPerformanceMeasurer subMeasure = Measurer?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio)
                    .AddOrUpdateParameter("Path", IOPath.GetFileName(filePath))))
                {
                    // Both early exits sit inside the using block, so the current sub-measurer is
                    // still disposed when the method returns.
                    if (CancellationPending)
                        return;

                    if (isNoRightToImport)
                        return;

                    Radio parsedRadio = null;
                    ValidateEntitySet validateEntitySet = new ValidateEntitySet();

                    string filePassword = null;
                    string archivePassword = null;
                    bool isConvertForwardKey = false;
                    // Stays NeverOverride when ValidateCanImportArchive is skipped, which selects
                    // the add branch of the view notification.
                    OverrideResult overRideResult = OverrideResult.NeverOverride;
                    try
                    {
                        if (ReadPasswordDictionary != null)
                        {
                            // The loop does not stop at a match, so if several pairs share a file
                            // name the last one wins. For example, "radio1.ctb2" picks up the last
                            // pair whose FileName is "radio1".
                            foreach (FileAndArchivePasswordPair passwordPair in ReadPasswordDictionary)
                            {
                                if (IOPath.GetFileNameWithoutExtension(filePath) == passwordPair.FileName)
                                {
                                    filePassword = passwordPair.Password;
                                    archivePassword = passwordPair.ArchivePassword;
                                }
                            }
                        }

                        _logger.EventInfo(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Parsing start path = {0}", filePath));
                        // Filled only by ParseArchive. It stays null for .ctb2 and .xctb files
                        // when passed to ImportRadioToServer.
                        Dictionary<int, int> paramDictionary = null;
                        using (IAutomaticPerformanceMeasurer parsingMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Parsing Archive")))
                        {
                            // The extension comparison ignores case, so ".CTB2" and ".Xctb" also
                            // take this branch.
                            if (IOPath.GetExtension(filePath).Equals(".ctb2", StringComparison.OrdinalIgnoreCase) ||
                               IOPath.GetExtension(filePath).Equals(".xctb", StringComparison.OrdinalIgnoreCase))
                            {
                                string embConfigPswd;
                                // Without an archive password, the archive is read first and the
                                // file password is then checked by the feature operations. With
                                // one, the password's hash bytes go to the reader and no separate
                                // file password check runs here.
                                if (string.IsNullOrEmpty(archivePassword))
                                {
                                    parsedRadio = ConfigEditorService.ReadRadioAchivedFile(filePath, out embConfigPswd);
                                    _featureOperations.ValidatePasswordForImportRadio(parsedRadio, filePassword);
                                }
                                else
                                {
                                    byte[] archivePasswordHashBytes = PasswordHashGenerator.PreparePasswordHashBytes(archivePassword);
                                    parsedRadio = ConfigEditorService.ReadRadioAchivedFile(filePath, out embConfigPswd, archivePasswordHashBytes).Item1;
                                }
                                // A non-empty embedded configuration password from the reader
                                // makes ImportRadioToServer receive true for key conversion.
                                isConvertForwardKey = !string.IsNullOrEmpty(embConfigPswd);
                                _featureOperations.ReplaceEmConfigGuid(parsedRadio.WorkingCodeplug.Configuration);
                            }
                            else
                            {
                                parsedRadio = _deviceService.ParseArchive(filePath, false, filePassword, out paramDictionary);
                            }
                        }

                        _logger.EventInfo("Parsing end");

                        // A null parse result becomes a format-incorrect error carrying the file
                        // name. The outer catch turns it into a failed job.
                        if (parsedRadio == null)
                        {
                            _logger.Error("Parsed radio is null", null);
                            throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                                CommonErrorCode.PCR_Error_ImportFileFormatIncorrect, IOPath.GetFileName(filePath), string.Empty));
                        }

                        //If the device is not supported for import, give a error message and do not import.
                        if (parsedRadio != null)
                        {
                            // In RadioCentral mode, a configuration-only import accepts the
                            // Paradise_Prime or Paradise families, and any other option accepts
                            // only Paradise_Prime. Outside this mode no family check runs.
                            if (IsPCRRadioCentralMode())
                            {
                                if (_importOp == ImportOption.ConfigurationOnly)
                                {
                                    // Both helpers must return true to reject, which means the
                                    // family is neither of the two accepted ones.
                                    if (IsNotParadisePrimeDevice(parsedRadio) && IsNotParadiseDevice(parsedRadio))
                                    {
                                        _logger.Error("Configuration Only mode is supported only for Paradise Prime and Paradise Devices", null);
                                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                                            CommonErrorCode.ImportDev_Error_ImportConfigOnlyNotDPModel, IOPath.GetFileName(filePath), string.Empty));
                                    }
                                }
                                else if (IsNotParadisePrimeDevice(parsedRadio))
                                {
                                    _logger.Error("Parsed radio is no Paradise Prime Device", null);
                                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                                        CommonErrorCode.ImportDev_Error_ImportConfigOnlyNotDPModel, IOPath.GetFileName(filePath), string.Empty));
                                }
                            }
                        }

                        // A missing configuration is only logged, and the import carries on.
                        if (parsedRadio != null && parsedRadio.WorkingCodeplug.Configuration == null)
                            _logger.Error("Parsed radio has no config", null);

                        //For the customers' old archive files (1.5.0.3 and before), there is no DeviceID saved in archive files, so need to set DeviceID to Serial Number.
                        if (!string.Equals(parsedRadio.DeviceID, parsedRadio.SerialNumber))
                        {
                            parsedRadio.DeviceID = parsedRadio.SerialNumber;
                        }

                        // Set only by ValidateCanImportArchive, so it reaches ImportRadioToServer
                        // as null for configuration-only imports.
                        string customDisplayData = null;

                        // In configuration-only mode, trimming and validation are skipped and
                        // overRideResult stays NeverOverride, so a successful import is added to the view
                        // rather than updated.
                        if (_importOp != ImportOption.ConfigurationOnly)
                        {
                            // trim codeplug
                            using (IAutomaticPerformanceMeasurer trimMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Trim Codeplug")))
                                LocalService.TrimCodeplug(parsedRadio.WorkingCodeplug);


                            using (IAutomaticPerformanceMeasurer validateRadioMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Validate radio fields")))
                            {
                                // validate radio
                                Dictionary<string, string> warningInfo = new Dictionary<string, string>();
                                // warningInfo is filled but not read here. Only the boolean result
                                // decides whether the file fails with
                                // PCR_Error_ImportValidateFail.
                                if (!ValidationServiceFactory.UIValidateService.ValidateAllRadioFields(parsedRadio, warningInfo))
                                    throw new LegacyCommonException(CommonErrorCode.PCR_Error_ImportValidateFail);
                            }

                            // validate "can import archive"
                            using (IAutomaticPerformanceMeasurer validateArchiveMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Validate Can Import")))
                            {
                                // The result decides whether the view is updated or added to, and
                                // a NeverOverrideAndCreateConfig result downgrades this file to a configuration-only
                                // import.
                                overRideResult = _deviceService.ValidateCanImportArchive(parsedRadio, GroupID, OverwriteOption, _importOp, validateEntitySet, out var importingRadio, out customDisplayData);
                            }
                        }

                        // This inner handler absorbs only the ISID mismatch code. Every other
                        // exception reaches the outer catch and becomes a job record.
                        try
                        {
                            // import archive
                            bool wouldOverride = OverwriteOption.HasValue && OverwriteOption != Pritatro.CommonCPS.Server.CommonDBConstants.OverwriteOption.Overwrite_Never;
                            // A local copy, so downgrading to configuration-only affects this file
                            // alone and not the files after it.
                            ImportOption importOp = _importOp;
                            if (overRideResult == OverrideResult.NeverOverrideAndCreateConfig)
                            {
                                importOp = ImportOption.ConfigurationOnly;
                            }

                            //For the customers' old archive files (1.5.0.3 and before), there is no DeviceID saved in archive files, so need to set DeviceID to Serial Number.
                            if (!string.Equals(parsedRadio.DeviceID, parsedRadio.SerialNumber))
                            {
                                parsedRadio.DeviceID = parsedRadio.SerialNumber;
                            }

                            _logger.EventInfo("importing radio start");
                            RadioSummaryDTO importedRadio;
                            using (IAutomaticPerformanceMeasurer importMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Import radio to server")))
                                importedRadio = _deviceService.ImportRadioToServer(JobContainerGuid, GroupID, filePath, parsedRadio, importOp, wouldOverride, validateEntitySet, customDisplayData, paramDictionary, isConvertForwardKey);
                            // A null result skips view notification, but the file still counts as
                            // processed on the success path.
                            if (importedRadio != null)
                            {
                                using (IAutomaticPerformanceMeasurer notifyMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Notify View")))
                                {
                                    // The switch handles only Override and NeverOverride, so for any
                                    // other result the server import still runs but the view
                                    // caches are not notified.
                                    RadioBase importedRadioBase = importedRadio.ToUiModel(true, _usedInTest);

                                    switch (overRideResult)
                                    {
                                        case OverrideResult.Override:
                                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { importedRadioBase });
                                            break;
                                        case OverrideResult.NeverOverride:
                                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<RadioBase> { importedRadioBase });
                                            break;
                                    }
                                }
                            }

                            _logger.EventInfo("importing radio end");
                        }
                        catch (CommonException ex)
                        {
                            // An ISID mismatch records no job for this file. The file is still
                            // counted, and the loop ends at the next iteration.
                            if (ex.ErrorCode == (int)CommonErrorCode.PCR_Error_ImportISIDNotSameWithDefaultID)
                            {
                                isNoRightToImport = true;
                            }
                            else
                                throw;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure of this file is logged first, then described as a
                        // BatchOperationJob.
                        _logger.WriteEventEntry(ex, LoggingLevel.Error);

                        BatchOperationJob importingRadioJob = new BatchOperationJob();
                        CommonException commonException;

                        // A CommonException is kept as it is. A CryptographicException is mapped
                        // to the empty-password error, and anything else is wrapped as an archive
                        // import failure with the original exception attached.
                        if (ex is CommonException)
                            commonException = ex as CommonException;
                        else if (ex is CryptographicException)
                            commonException = new LegacyCommonException(CommonErrorCode.PCR_Error_RADIO_EMPTY_PASSWORD, ex);
                        else
                            commonException = new LegacyCommonException(CommonErrorCode.PCR_Error_RADIO_IMPORT_ARCHIVE_FAIL, ex);

                        // These two generic messages are recorded as warnings with
                        // PartiallySucceeded instead of failures. Comparison is by message text
                        // against the resource strings.
                        if (commonException.ErrorCode == (int)CommonErrorCode.GenericError
                            && (commonException.Message == Resources.RADIO_HAS_EXISTS || commonException.Message == Resources.RMC_Warning_ImportCP_FlashCodeChanged_Override))
                        {
                            importingRadioJob.ErrorCode = null; //set to null for operation dialog.

                            if (commonException.Message == Resources.RADIO_HAS_EXISTS)
                                importingRadioJob.WarningMessage = WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName(() => Resources.RADIO_HAS_EXISTS), 0);
                            else
                                importingRadioJob.WarningMessage = WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName(() => Resources.RMC_Warning_ImportCP_FlashCodeChanged_Override), 0);

                            importingRadioJob.JobStatus = JobStatus.PartiallySucceeded;
                            // parsedRadio is null when parsing itself failed, so the description
                            // then gets a null serial number.
                            importingRadioJob.JobDescription = _deviceService.GetJobDescriptionForImportRadio(filePath, parsedRadio?.SerialNumber);
                        }
                        else
                        {
                            // This is import from disk file, just pass message to error message, do not need to load from resource.
                            // Message can be resource string or original message, it does not matter.
                            if (commonException.ErrorCode == (int)CommonErrorCode.GenericError
                                || commonException.ErrorCode == (int)CommonErrorCode.RmValidation)
                                importingRadioJob.ErrorMessage = commonException.Message;

                            importingRadioJob.ErrorCode = commonException.ErrorCode;
                            importingRadioJob.JobStatus = JobStatus.Failed;

                            importingRadioJob.JobDescription = _deviceService.GetJobDescriptionForImportRadio(filePath, parsedRadio?.SerialNumber);
                        }

                        // Exception parameters are serialized to a string so the job can describe
                        // the error.
                        if (commonException.CommonExceptionData != null)
                            importingRadioJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);

                        importingRadioJob.JobContainerUuid = JobContainerGuid;

                        // Every job created in this handler is stored through the device service
                        // under the current job container.
                        _deviceService.AddBatchOperationJob(importingRadioJob);

                        processedCount++;
                        ReportProgress(processedCount);
                        // The continue skips the success-path increment below, so each failed file
                        // is counted exactly once.
                        continue;
                    }

                    // Reached after a successful import, an import that returned null, or an
                    // absorbed ISID mismatch.
                    processedCount++;
                    using (IAutomaticPerformanceMeasurer progressMeasure = subMeasure?.StartAutomaticSubMeasurer(new OperationInfo(OperationType.ImportRadio, "Reporting Progress")))
                        ReportProgress(processedCount);
                }
            }
        }
        /// <summary>
        /// ProductFamily is stored as an int and compared with the enum's numeric value.
        /// </summary>
        private bool IsNotParadisePrimeDevice(Radio importingRadio)
        {
            return !(importingRadio.ProductFamily == (int)ProductFamily.Paradise_Prime_Prod_Family);
        }

        private bool IsNotParadiseDevice(Radio importingRadio)
        {
            return !(importingRadio.ProductFamily == (int)ProductFamily.Paradise_Prod_Family);
        }

        /// <summary>
        /// Reads the global runtime flag on every call, so a change takes effect on the next file.
        /// </summary>
        private bool IsPCRRadioCentralMode()
        {
            return RuntimeInfo.RadioCentral;
        }
    }
}
