/*
 * Imports access-control records for one system from a parsed CSV file on a background worker, one
 * row at a time. Each row becomes a request holding a partly filled SACRecordSummary plus the list
 * of property names that the row actually supplies. Validation rules then remove property names
 * that break a rule and collect warning text, so the rest of the row still imports. When a record
 * with the same radio ID already exists, the remaining properties are copied onto a clone of it,
 * and the service is called only if some value differs; otherwise a no-change job is logged. A row
 * that throws becomes a failed job keyed by its first cell, and progress is reported after every
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using static Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.PropertyHelper;
using static Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Keeps the site selections, sites and required headers given by the caller; these lists are
    /// read for every row and are not changed here.
    /// </summary>
    public class ImportSACRecordsBatchOp : ImportFileToGridBatchOpBase
    {
        /// <summary>
        /// These two are never assigned here and appear only inside the expressions passed to
        /// GetPropertyName, which is how columnToFieldMap gets its key and value names.
        /// </summary>
        private static readonly PCRManageSystemSACInfo _uiRec;
        private static readonly SACRecordSummary _sacRec;
        /// <summary>
        /// Looked up by SiteSelName while parsing the SACSiteSelName column and by ID during
        /// validation.
        /// </summary>
        private readonly IEnumerable<PCRSACSiteSelection> siteSelectionList;
        /// <summary>
        /// Sites are matched by SiteAlias when parsing the gateway and recording site columns, and
        /// by SiteUuid when checking the site type.
        /// </summary>
        private readonly IEnumerable<PCRSACSelSite> siteList;
        /// <summary>
        /// Headers whose cell must not be empty; an empty cell under one of them fails the whole
        /// row.
        /// </summary>
        private readonly IEnumerable<string> requiredHeadersList;

        public ImportSACRecordsBatchOp(Guid? systemID, CultureInfo cultureInfo, CsvFile csvFile,
            IEnumerable<PCRSACSiteSelection> siteSelectionList,
            IEnumerable<PCRSACSelSite> siteList,
            IEnumerable<string> requiredHeadersList) : base(csvFile, cultureInfo)
        {
            this.SystemUuid = systemID;
            this.siteSelectionList = siteSelectionList;
            this.siteList = siteList;
            this.requiredHeadersList = requiredHeadersList;
        }
        
        /// <summary>
        /// Copied into every request; GetExistingRecord casts it to Guid, so it must have a value
        /// by the time rows are processed.
        /// </summary>
        private Guid? SystemUuid { get; set; }

        /// <summary>
        /// Runs the import loop. Each row is handled inside its own try block, so one bad row
        /// becomes a failed job and the loop moves on to the next.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;
            ISacRecordService sacRecordService = ServiceContainer.Instance.SacRecordService;
            // Sets the worker thread's culture, so culture-sensitive parsing and formatting on
            // this thread follow the culture given to the constructor.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            List<string> warningLog = new List<string>();
            foreach (CsvRecord csvRecord in csvFile.Records)
            {
                // Cancelling stops before the next row; rows already sent to the service stay
                // imported and no further progress is reported.
                if (CancellationPending)
                {
                    return;
                }

                ImportSACFromCSVRequest req = null;
                // The same list is reused for every row, so it is cleared at the start of each
                // one.
                warningLog.Clear();
                try
                {
                    // A row with more cells than headers cannot be matched to columns and is
                    // failed as a whole.
                    if (csvRecord.FieldCount > csvFile.HeaderCount)
                    {
                        throw new LegacyCommonException(CommonErrorCode.UnknownException);
                    }

                    // Short rows are padded so every header has a cell. For example, with 5
                    // headers and 3 cells two empty strings are added; these then count as empty
                    // values, which fail the row only under a required header.
                    while (csvRecord.FieldCount < csvFile.HeaderCount)
                    {
                        csvRecord.Fields.Add("");
                    }

                    // From here on, a property name in req.PropertiesToSet means the row supplies
                    // that value; the checks below remove names rather than fail the row.
                    req = CreateImportRequestFromCSVRecord(csvFile, csvRecord);

                    SACRecordSummary recordData = req.RecordData;

                    // Looked up before validation because the domain ID reset and the serial
                    // number and device type locks depend on the stored record.
                    SACRecordSummary existingRecord = GetExistingRecord(req, sacRecordService);

                    // Each lookup yields null when the row gives no value or the ID is unknown,
                    // and the matching check below then does nothing.
                    PCRSACSiteSelection siteSelection = siteSelectionList.FirstOrDefault(s => s.ID == recordData.SACSiteSelUuid);

                    PCRSACSelSite telGatewaySite = siteList.FirstOrDefault(s => s.SiteUuid == recordData.TelephoneGatewayUuid);

                    PCRSACSelSite recordingSite = siteList.FirstOrDefault(s => s.SiteUuid == recordData.RecordingSiteUuid);
                    
                    //validate SiteSelection
                    if (recordData.DeviceType == SACDeviceType.KVL4K5VPhone || 
                        recordData.DeviceType == SACDeviceType.SpectraConsole)
                    {
                        // Phone and console records may not use a selection of type ByGateway; the
                        // selection is removed with a warning and the rest of the row still
                        // imports.
                        if (siteSelection != null && siteSelection.SelectionType == SACSiteSelectionType.ByGateway)
                        {
                            warningLog.Add(Resources.Error_GWSITE);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.SACSiteSelUuid));
                        }
                    }
                    else if (recordData.DeviceType == SACDeviceType.SpectraConsoleRFSite ||
                        recordData.DeviceType == SACDeviceType.VehicularGateway ||
                        recordData.DeviceType == SACDeviceType.VehiclularGatewayRFSite)
                    {
                        // The RF-site and gateway device types may not use a selection of type
                        // ByChannel.
                        if (siteSelection != null && siteSelection.SelectionType == SACSiteSelectionType.ByChannel)
                        {
                            warningLog.Add(Resources.Error_RFSite);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.SACSiteSelUuid));
                        }
                    }
                    
                    //validate DomainID
                    string domainId = "UserDomainID";
                    // Only checked when the row itself sets the domain ID. The validator signals a
                    // bad value by throwing CommonException, and the temporary UI model carries
                    // only the row's device type.
                    if (req.PropertiesToSet.Contains(domainId))
                    {
                        string errorId = string.Empty;
                        var uiRec = new PCRManageSystemSACInfo()
                        { 
                            DeviceType = recordData.DeviceType.ToString(),
                        };
                        // The check runs only when the registered validation service is a
                        // PcruiValidaionService; with any other service the domain ID passes
                        // unchecked.
                        if (ValidationServiceFactory.UIValidateService is PcruiValidaionService svc)
                        {
                            using (uiRec)
                            {
                                try
                                {
                                    svc.ValidateWhenEditSACRecordColumn(uiRec, domainId, recordData.UserDomainID, out errorId);
                                }
                                catch (CommonException commonEx)
                                {
                                    // The error ID is turned into localized text for the warning,
                                    // and the domain ID is removed so that the stored or default
                                    // value stays.
                                    warningLog.Add(Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonEx.ErrorId));
                                    req.PropertiesToSet.Remove(domainId);
                                }                                    
                            }
                        }
                    }

                    // When a stored record switches to or from the KVL4K5VPhone type, a nonzero
                    // stored domain ID is reset to 0 unless the row sets one. For example, a
                    // stored SpectraConsole with domain 7, imported as KVL4K5VPhone with no domain
                    // cell, gets domain 0.
                    if (existingRecord != null && existingRecord.DeviceType != recordData.DeviceType
                        && (existingRecord.DeviceType == SACDeviceType.KVL4K5VPhone || recordData.DeviceType == SACDeviceType.KVL4K5VPhone)
                        && !req.PropertiesToSet.Contains(domainId) && existingRecord.UserDomainID != 0)
                    {
                        Utility.SetGeneralPropertyValue(domainId, "0", recordData);
                        req.PropertiesToSet.Add(domainId);
                    }
                    
                    // The telephone gateway must be a site whose type is ByGateway; any other type
                    // removes the value with a warning.
                    if (telGatewaySite != null && telGatewaySite.SiteType != SACSiteSelectionType.ByGateway)
                    {
                        warningLog.Add(Resources.RMC_ImportCSV_SAC_TelGWSiteValidValueWarning);
                        req.PropertiesToSet.Remove(GetPropertyName(() => recordData.TelephoneGatewayUuid));
                    }

                    // The recording site follows the same rule as the telephone gateway.
                    if (recordingSite != null && recordingSite.SiteType != SACSiteSelectionType.ByGateway)
                    {
                        warningLog.Add(Resources.RMC_ImportCSV_SAC_RecSiteValidValueWarning);
                        req.PropertiesToSet.Remove(GetPropertyName(() => recordData.RecordingSiteUuid));
                    }

                    //validate QueuePriority
                    if (req.PropertiesToSet.Contains(GetPropertyName(() => recordData.QueuePriority)))
                    {
                        // The accepted range is 1 to 10 inclusive; a value of 0 or 11 is removed
                        // with a warning.
                        if (recordData.QueuePriority < 1 || recordData.QueuePriority > 10)
                        {
                            warningLog.Add(Resources.RMC_ImportCSV_QueuePriorityValidValueWarning);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.QueuePriority));
                        }
                    }

                    if (req.PropertiesToSet.Contains(GetPropertyName(() => recordData.SerialNumber)))
                    {
                        // A serial number longer than 10 characters is removed, not failed; the
                        // value was already upper-cased while parsing.
                        if (!ValidateSerialNumber(recordData.SerialNumber, out string error))
                        {
                            warningLog.Add(error);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.SerialNumber));
                        }
                    }

                    if (req.PropertiesToSet.Contains(GetPropertyName(() => recordData.PhysicalSerialNumber)))
                    {
                        // Physical serial numbers allow up to 64 characters and are handled the
                        // same way.
                        if (!ValidatePhysicalSerialNumber(recordData.PhysicalSerialNumber, out string error))
                        {
                            warningLog.Add(error);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.PhysicalSerialNumber));
                        }
                    }

                    // existing record cannot change PSN SN DeviceType
                    if (existingRecord != null && existingRecord.RadioUuid != null && existingRecord.RadioUuid != Guid.Empty)
                    {
                        // Once a record is tied to a radio (RadioUuid set and not empty), its
                        // physical serial number and serial number cannot change. A differing
                        // value is removed with a warning; the comparison is ordinal and
                        // case-sensitive.
                        if (!string.Equals(existingRecord.PhysicalSerialNumber, recordData.PhysicalSerialNumber))
                        {
                            warningLog.Add(Resources.RMC_ImportCSV_SAC_CannotChangePSN);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.PhysicalSerialNumber));
                        }

                        if (!string.Equals(existingRecord.SerialNumber, recordData.SerialNumber))
                        {
                            warningLog.Add(Resources.RMC_ImportCSV_SAC_CannotChangeSN);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.SerialNumber));
                        }

                        // For such a record, the device type is removed with a warning whenever
                        // the row gives any type other than KVL4K5VPhone, even one equal to the
                        // stored type.
                        if (recordData.DeviceType != SACDeviceType.KVL4K5VPhone)
                        {
                            warningLog.Add(Resources.RMC_ImportCSV_SAC_CannotChangeDeviceType);
                            req.PropertiesToSet.Remove(GetPropertyName(() => recordData.DeviceType));
                        }
                    }

                    // All warnings of the row are joined with spaces into one message that goes
                    // with the request, and into the no-change job below.
                    if (warningLog.Any())
                    {
                        req.WarningMsg = string.Join(" ", warningLog);
                        warningLog.Clear();
                    }

                    // For an existing record, req.RecordData becomes a clone of the stored record
                    // with only the remaining properties overwritten, so anything removed above
                    // keeps its stored value; recordData still refers to the parsed row.
                    UpdateRequestWithExistingData(req, existingRecord);

                    // check if need to update the record
                    if (existingRecord != null)
                    {
                        // CheckIsNeedUpdated compares the parsed values of the listed properties
                        // against the stored record.
                        recordData.Uuid = existingRecord.Uuid;
                        if (CheckIsNeedUpdated(recordData, existingRecord, req.PropertiesToSet))
                        {
                            // The validate set built from the stored record goes with the update,
                            // and the returned record is pushed to the view cache only when it is
                            // not null.
                            ValidateEntitySet validateEntitySet = CreateValidateEntitySet(existingRecord);
                            SACRecordSummary newRecord = sacRecordService.ImportSACFromCSV(JobContainerGuid, req, validateEntitySet);
                            if (newRecord != null)
                            { 
                                PCRManageSystemSACInfo pcrRec = ModelConverter.ToUiModel(newRecord);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<PCRManageSystemSACInfo> { pcrRec });
                            }
                        }
                        else
                        {
                            // Nothing differs, so the service is not called; instead a job with
                            // status NoChange is logged under the radio ID, keeping any warnings.
                            BatchOperationJob job = new BatchOperationJob()
                            {
                                JobDescription = existingRecord.RadioID.ToString(CultureInfo.InvariantCulture),
                                JobStatus = JobStatus.NoChange,
                                JobContainerUuid = JobContainerGuid,
                                ErrorCode = null,
                                WarningMessage = req.WarningMsg,
                            };
                            ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
                        }
                    }
                    else
                    {
                        // A new record goes to the service without a validate set; req.RecordData
                        // here holds only the values parsed from the row.
                        SACRecordSummary recordSummary = sacRecordService.ImportSACFromCSV(JobContainerGuid, req, null);
                        if (recordSummary != null)
                        { 
                            PCRManageSystemSACInfo pcrRec = ModelConverter.ToUiModel(recordSummary);
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<PCRManageSystemSACInfo> { pcrRec });
                        }
                    }
                }
                catch (CommonException commonEx)
                {
                    // The first cell identifies the row in the failed job; the identity is empty
                    // when the row has no cells.
                    string identityStr = string.Empty;
                    if (csvRecord != null && csvRecord.Fields.Any())
                    {
                        identityStr = csvRecord.Fields[0];
                    }
                    CreateFailJob(commonEx, identityStr);
                }
                catch (Exception ex)
                {
                    string identityStr = string.Empty;
                    if (csvRecord != null && csvRecord.Fields.Any())
                    {
                        identityStr = csvRecord.Fields[0];
                    }
                    // Any other exception is wrapped as an SAC import failure carrying the row
                    // identity and the exception message.
                    CommonException commonEx = new LegacyCommonException(
                        CommonExceptionDataFactory.Create(
                            CommonErrorCode.ImportCSVFailure_SAC, identityStr, ex.Message));
                    CreateFailJob(commonEx, identityStr);
                }

                // Progress counts the rows handled, whether they succeeded, failed or made no
                // change; for example, after the third row ReportProgress gets 3.
                progress++;
                ReportProgress(progress);
            }
        }

        /// <summary>
        /// Finds the stored record by system and radio ID. No match gives null, one match gives
        /// that record, and more than one throws, which fails the current row. The cast throws if
        /// the request has no system ID.
        /// </summary>
        protected SACRecordSummary GetExistingRecord(ImportSACFromCSVRequest req, ISacRecordService service)
        {
            SACRecordSummary existingRecord = null;
            List<SACRecordSummary> sacRecords = service.GetSACRecordsByDeviceID((Guid)req.SystemUuid, req.RecordData.RadioID);
            if (sacRecords != null)
            {
                //the records should be unique, otherwise, it means that db data has been corrupted.
                if (sacRecords.Count > 1)
                {
                    throw new LegacyCommonException(CommonErrorCode.DB_SAC_DuplicateData);
                }

                existingRecord = sacRecords.FirstOrDefault();
            }

            return existingRecord;
        }

        /// <summary>
        /// Merges the row into the stored record: each property named in PropertiesToSet is copied
        /// by reflection from the parsed record onto a clone of the stored one. GetProperty returns
        /// null for a name that is not a public property of SACRecordSummary, so every entry must
        /// be a real property name.
        /// </summary>
        protected void UpdateRequestWithExistingData(ImportSACFromCSVRequest req, SACRecordSummary existingRecord)
        {
            if (existingRecord == null)
            {
                return;
            }
            
            // Cloning leaves existingRecord untouched, and later steps still compare against it.
            SACRecordSummary recordDataBase = (SACRecordSummary)existingRecord.Clone();

            foreach (string propName in req.PropertiesToSet)
            {
                PropertyInfo pInfo = typeof(SACRecordSummary).GetProperty(propName);
                // A value left unset by a delete marker is copied too, which clears that property
                // on the clone.
                object newValue = pInfo.GetValue(req.RecordData);
                pInfo.SetValue(recordDataBase, newValue);
            }

            req.RecordData = recordDataBase;
        }

        /// <summary>
        /// Returns true at the first listed property whose parsed value differs from the stored one
        /// by object.Equals, which compares boxed values by value; an empty list gives false. For
        /// example, QueuePriority 3 against a stored 3 does not count, but 4 against 3 does.
        /// </summary>
        private bool CheckIsNeedUpdated(SACRecordSummary updatedRecord, SACRecordSummary existingRecord, List<string> updatedPropertiesList)
        {
            bool isNeedUpdated = false;

            foreach (string propName in updatedPropertiesList)
            {
                PropertyInfo pInfo = typeof(SACRecordSummary).GetProperty(propName);

                object newValue = pInfo.GetValue(updatedRecord);

                object existingValue = pInfo.GetValue(existingRecord);

                if (!object.Equals(newValue, existingValue))
                {
                    isNeedUpdated = true;
                    break;
                }
            }
            return isNeedUpdated;
        }

        /// <summary>
        /// Builds the validation payload for an update from the stored record; if no validated
        /// field can be derived from it, the row fails with ItemNotExist.
        /// </summary>
        private ValidateEntitySet CreateValidateEntitySet(SACRecordSummary existingRecord)
        {
            var validateEntitySet = new ValidateEntitySet();
            validateEntitySet.RelatedObject = existingRecord.Uuid;
            validateEntitySet.Type = ValidateFieldType.SACRecord;
            validateEntitySet.ValidateEntityList = new List<ValidatedField>();
            var validated = Utility.GetValidatedField(existingRecord.ConvertTo());
            if (validated == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ItemNotExist, "field");
            }
            validateEntitySet.ValidateEntityList.Add(validated);
            return validateEntitySet;
        }

        /// <summary>
        /// The limit is 10 characters; error carries the message and is empty on success.
        /// </summary>
        private bool ValidateSerialNumber(string serialNumber, out string error)
        {
            error = string.Empty;
            if (serialNumber.Length > 10)
            {
                error = Resources.RMC_SerialNumber_Length_Error;
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Same shape as ValidateSerialNumber with a limit of 64 characters; for example, 65
        /// characters returns false.
        /// </summary>
        private bool ValidatePhysicalSerialNumber(string physicalSerialNumber, out string error)
        {
            error = string.Empty;
            if (physicalSerialNumber.Length > 64)
            {
                error = Resources.RMC_PhysicalSerialNumber_Length_Error;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the UI caption for a grid field name with an ordinal, case-sensitive match; an
        /// unmatched name gives an empty string, which then goes into the error message.
        /// </summary>
        private string GetColumnNameByFieldName(string fieldName)
        {
            foreach (RMDataGridColumnInfo col in this.DataGridInfo.Columns)
            {
                if (string.Equals(col.FieldName, fieldName, StringComparison.Ordinal))
                {
                    return col.FieldUIString;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the request for one row. Cells are paired with headers by index, so the row must
        /// already be padded to the header count. An empty cell is skipped, which leaves that
        /// property out of PropertiesToSet and so keeps the stored value; under a required header
        /// it fails the row. Non-empty cells are trimmed, then handled either by the column map or
        /// by one of the named columns below.
        /// </summary>
        private ImportSACFromCSVRequest CreateImportRequestFromCSVRecord(CsvFile csvfile, CsvRecord r)
        {
            ImportSACFromCSVRequest req = new ImportSACFromCSVRequest { SystemUuid = SystemUuid };
            SACRecordSummary recordData = new SACRecordSummary();

            req.PropertiesToSet = new List<string>();
            for (int i = 0; i < r.FieldCount; i++)
            {
                string header = csvfile.Headers[i];
                
                string value = r.Fields[i];
                if (string.IsNullOrEmpty(value))
                {
                    if (requiredHeadersList.Contains(header))
                    {
                        throw new LegacyCommonException(
                            CommonExceptionDataFactory.Create(
                            CommonErrorCode.ImportCSVFailure, header));
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    value = value.Trim();
                }

                // A header that is neither in the map nor one of the named columns is ignored
                // without a warning.
                string field = ConvertHeaderToField(header);
                if (!string.IsNullOrEmpty(field))
                {
                    // common properties
                    try
                    {
                        Utility.SetGeneralPropertyValue(field, value, recordData);
                        req.PropertiesToSet.Add(field);
                    }
                    catch (CommonException ex)
                    {
                        // On NoCurrentValueForDeletion the property is still listed, with no value
                        // set here; any other CommonException fails the row.
                        if (ex.ErrorCode == (int)CommonErrorCode.NoCurrentValueForDeletion)
                        {
                            req.PropertiesToSet.Add(field);
                            continue;
                        }
                        throw;
                    }
                    catch (Exception)
                    {
                        // Any other parsing error fails the row, naming the column by its UI
                        // caption.
                        string column = GetColumnNameByFieldName(header);
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                            CommonErrorCode.ImportCSVFailure, column));
                    }
                }
                else if (string.Equals(header, "DeviceType"))
                {
                    // Enum.TryParse here is case-sensitive and also accepts numeric text, so a
                    // number with no matching member is accepted as well.
                    if (Enum.TryParse(value, out SACDeviceType deviceType))
                    {
                        recordData.DeviceType = deviceType;
                        req.PropertiesToSet.Add(GetPropertyName(() => recordData.DeviceType));
                    }
                    else
                    {
                        string column = GetColumnNameByFieldName(header);
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                            CommonErrorCode.ImportCSVFailure, column));
                    }
                }
                else if (string.Equals(header, "RecordingSiteName"))
                {
                    // recordingsite
                    if (IsDeleteChar(value))
                    {
                        // With a delete marker, the property is listed without a value being set
                        // here, so the merge clears the stored site.
                        req.PropertiesToSet.Add(GetPropertyName(() => recordData.RecordingSiteUuid));
                    }
                    else
                    {
                        // Sites are found by exact, case-sensitive alias, and an empty site UUID
                        // is stored as null.
                        PCRSACSelSite telSite = siteList.FirstOrDefault(s => string.Equals(s.SiteAlias, value));
                        if (telSite != null)
                        {
                            recordData.RecordingSiteUuid = NormalizeGuid(telSite.SiteUuid);
                            req.PropertiesToSet.Add(GetPropertyName(() => recordData.RecordingSiteUuid));
                        }
                        else
                        {
                            // An unknown name adds a warning and leaves the property out, so the
                            // stored value stays.
                            req.WarningMsg += string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCSV_SAC_CannotLocateGatewaySite, value);
                            continue;
                        }
                    }
                }
                else if (string.Equals(header, "TelephoneGatewayName"))
                {
                    // telephone gateway
                    if (IsDeleteChar(value))
                    {
                        req.PropertiesToSet.Add(GetPropertyName(() => recordData.TelephoneGatewayUuid));
                    }
                    else
                    {
                        // The telephone gateway column resolves names the same way as the
                        // recording site column.
                        PCRSACSelSite telSite = siteList.FirstOrDefault(s => string.Equals(s.SiteAlias, value));
                        if (telSite != null)
                        {
                            recordData.TelephoneGatewayUuid = NormalizeGuid(telSite.SiteUuid);
                            req.PropertiesToSet.Add(GetPropertyName(() => recordData.TelephoneGatewayUuid));
                        }
                        else
                        {
                            req.WarningMsg += string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCSV_SAC_CannotLocateGatewaySite, value);
                            continue;
                        }
                    }
                }
                else if (string.Equals(header, "SACSiteSelName"))
                {
                    // SiteSelName
                    if (IsDeleteChar(value))
                    {
                        req.PropertiesToSet.Add(GetPropertyName(() => recordData.SACSiteSelUuid));
                    }
                    else
                    {
                        // Selections are matched by SiteSelName; an unknown name adds a warning
                        // and leaves the property out, as with the site columns.
                        PCRSACSiteSelection siteSelection = siteSelectionList.FirstOrDefault(s => string.Equals(s.SiteSelName, value));
                        if (siteSelection != null)
                        {
                            recordData.SACSiteSelUuid = NormalizeGuid(siteSelection.ID);
                            req.PropertiesToSet.Add(GetPropertyName(() => recordData.SACSiteSelUuid));
                        }
                        else
                        {
                            req.WarningMsg += string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCSV_SAC_CannotLocateSiteSelection, value);
                        }
                    }
                }
            }

            // Serial numbers are upper-cased after all cells are read; for example, " ab12 "
            // becomes "AB12" after the trim above.
            if (!string.IsNullOrEmpty(recordData.SerialNumber))
            {
                recordData.SerialNumber = recordData.SerialNumber.ToUpperInvariant();
            }

            if (!string.IsNullOrEmpty(recordData.PhysicalSerialNumber))
            {
                recordData.PhysicalSerialNumber = recordData.PhysicalSerialNumber.ToUpperInvariant();
            }

            req.RecordData = recordData;
            return req;
        }

        /// <summary>
        /// Maps Guid.Empty to null and returns any other value, null included, unchanged.
        /// </summary>
        private static Guid? NormalizeGuid(Guid? guid)
        {
            if (guid == Guid.Empty)
            {
                guid = null;
            }

            return guid;
        }

        /// <summary>
        /// Returns the summary property name for a mapped header, or null so the caller falls
        /// through to the named columns.
        /// </summary>
        private string ConvertHeaderToField(string header)
        {
            if (columnToFieldMap.ContainsKey(header))
            {
                return columnToFieldMap[header];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps CSV header names, taken from the UI model's property names, to SACRecordSummary
        /// property names. Most pairs share a name; DeviceID maps to RadioID and EnabledOnSystem to
        /// EnableOnSystem. The site and device type columns are not in the map and are parsed
        /// separately.
        /// </summary>
        private static readonly Dictionary<string, string> columnToFieldMap = new Dictionary<string, string>()
        {
            {
                GetPropertyName(() => _uiRec.SerialNumber),
                GetPropertyName(() => _sacRec.SerialNumber)
            },
             {
                GetPropertyName(() => _uiRec.PhysicalSerialNumber),
                GetPropertyName(() => _sacRec.PhysicalSerialNumber)
            },
            {
                GetPropertyName(() => _uiRec.DeviceID),
                GetPropertyName(() => _sacRec.RadioID)
            },
            {
                GetPropertyName(() => _uiRec.EnabledOnSystem),
                GetPropertyName(() => _sacRec.EnableOnSystem)
            },
            {
                GetPropertyName(() => _uiRec.QueuePriority),
                GetPropertyName(() => _sacRec.QueuePriority)
            },
            {
                GetPropertyName(() => _uiRec.GroupDataCall),
                GetPropertyName(() => _sacRec.GroupDataCall)
            },
            {
                GetPropertyName(() => _uiRec.IndividualDataCall),
                GetPropertyName(() => _sacRec.IndividualDataCall)
            },
            {
                GetPropertyName(() => _uiRec.GroupVoiceCall),
                GetPropertyName(() => _sacRec.GroupVoiceCall)
            },
            {
                GetPropertyName(() => _uiRec.BroadcastVoiceCall),
                GetPropertyName(() => _sacRec.BroadcastVoiceCall)
            },
            {
                GetPropertyName(() => _uiRec.IndividualVoiceCall),
                GetPropertyName(() => _sacRec.IndividualVoiceCall)
            },
            {
                GetPropertyName(() => _uiRec.ReceiveIndividualVoiceCall),
                GetPropertyName(() => _sacRec.ReceiveIndividualVoiceCall)
            },
            {
                GetPropertyName(() => _uiRec.MultiSiteAllCall),
                GetPropertyName(() => _sacRec.MultiSiteAllCall)
            },
            {
                GetPropertyName(() => _uiRec.SiteAllCall),
                GetPropertyName(() => _sacRec.SiteAllCall)
            },
            {
                GetPropertyName(() => _uiRec.TelephoneCall),
                GetPropertyName(() => _sacRec.TelephoneCall)
            },
            {
                GetPropertyName(() => _uiRec.ReceiveTelephoneCall),
                GetPropertyName(() => _sacRec.ReceiveTelephoneCall)
            },
            {
                GetPropertyName(() => _uiRec.EmergencyCall),
                GetPropertyName(() => _sacRec.EmergencyCall)
            },
            {
                GetPropertyName(() => _uiRec.RemoteMonitor),
                GetPropertyName(() => _sacRec.RemoteMonitor)
            },
            {
                GetPropertyName(() => _uiRec.ReceiveRemoteMonitor),
                GetPropertyName(() => _sacRec.ReceiveRemoteMonitor)
            },
            {
                GetPropertyName(() => _uiRec.ShortDataCall),
                GetPropertyName(() => _sacRec.ShortDataCall)
            },
            {
                GetPropertyName(() => _uiRec.CallAlert),
                GetPropertyName(() => _sacRec.CallAlert)
            },
            {
                GetPropertyName(() => _uiRec.InitiateStunRevive),
                GetPropertyName(() => _sacRec.InitiateStunRevive)
            },
            {
                GetPropertyName(() => _uiRec.ReceiveStunRevive),
                GetPropertyName(() => _sacRec.ReceiveStunRevive)
            },
            {
                GetPropertyName(() => _uiRec.VoiceInterruptTX),
                GetPropertyName(() => _sacRec.VoiceInterruptTX)
            },
            {
                GetPropertyName(() => _uiRec.RadioCheckTX),
                GetPropertyName(() => _sacRec.RadioCheckTX)
            },
            {
                GetPropertyName(() => _uiRec.StatusCall),
                GetPropertyName(() => _sacRec.SystemAllCallTx)
            },
            {
                GetPropertyName(() => _uiRec.SystemAllCallTx),
                GetPropertyName(() => _sacRec.StatusCall)
            },
            {
                GetPropertyName(() => _uiRec.KillRX),
                GetPropertyName(() => _sacRec.KillRX)
            },
            {
                GetPropertyName(() => _uiRec.KillTx),
                GetPropertyName(() => _sacRec.KillTx)
            },
             {
                GetPropertyName(() => _uiRec.DgnaRx),
                GetPropertyName(() => _sacRec.DgnaRx)
            },
            {
                GetPropertyName(() => _uiRec.Preempt),
                GetPropertyName(() => _sacRec.Preempt)
            },
            {
                GetPropertyName(() => _uiRec.VIEA),
                GetPropertyName(() => _sacRec.VIEA)
            },
            {
                GetPropertyName(() => _uiRec.UserDomainID),
                GetPropertyName(() => _sacRec.UserDomainID)
            },
            {
                GetPropertyName(() => _uiRec.RadioAlias),
                GetPropertyName(() => _sacRec.RadioAlias)
            },
        };
    }
}
