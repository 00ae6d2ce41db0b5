/*
 * Walks the CSV rows in order, turns each into an import request that lists the columns it sets,
 * and looks up stored records by talkgroup ID through the TGSA record service. A stored match gets
 * only those columns copied onto it and is sent with a validation set; otherwise the parsed record
 * goes in as new. Every row, imported or failed, advances progress by one, and a row that returns
 * a record notifies the view cache of an update or an add.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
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

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Imports the rows of a CSV file as talkgroup site association (TGSA) records of one system:
    /// a row whose talkgroup already has a record updates the columns it gives, any other row adds
    /// a record. Each failing row gets its own failure job.
    /// </summary>
    public class ImportTGSARecordsBatchOp : ImportFileToGridBatchOpBase
    {
        private const string SiteSelectionHeader = "TGSASiteSelName";
        /// <summary>
        /// These headers double as TGSARecord property names: they are set by header and later
        /// copied by name, so they must match; the first, TalkGroupID, must not be empty.
        /// </summary>
        private static readonly string[] FieldHeaders = { "TalkGroupID", "QueuePriority", "PriorityMonitor" };
        private readonly IEnumerable<PCRTGSASiteSelection> siteSelectionList;

        public ImportTGSARecordsBatchOp(Guid? systemID, CultureInfo cultureInfo, CsvFile csvFile,
            IEnumerable<PCRTGSASiteSelection> siteSelectionList) : base(csvFile, cultureInfo)
        {
            SystemUuid = systemID;
            this.siteSelectionList = siteSelectionList;
        }

        private Guid? SystemUuid { get; }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;
            ITgsaRecordService service = ServiceContainer.Instance.TgsaRecordService;
            // Culture-sensitive parsing and formatting on this worker thread, such as converting
            // the column texts, then follow the import's culture.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            foreach (CsvRecord csvRecord in csvFile.Records)
            {
                // Checked before each row: rows already imported stay, and no further progress is
                // reported.
                if (CancellationPending)
                {
                    return;
                }

                // The first field labels the row in failure jobs; a row without fields gives an
                // empty label.
                string identityStr = csvRecord.Fields.FirstOrDefault() ?? string.Empty;
                try
                {
                    // A row longer than the header line fails here, since building the request
                    // indexes Headers by field position; a shorter row just leaves later columns
                    // unset.
                    if (csvRecord.FieldCount > csvFile.HeaderCount)
                    {
                        throw new LegacyCommonException(CommonErrorCode.UnknownException);
                    }

                    ImportTGSAFromCSVRequest req = CreateImportRequestFromCSVRecord(csvRecord);
                    List<TGSARecord> existingRecords = service.GetTGSARecordsByTalkGroupID(SystemUuid.Value, req.RecordData.TalkGroupID);
                    // Two or more stored records with one talkgroup ID fail the row; none, or a
                    // null list, means the row adds a record.
                    if (existingRecords != null && existingRecords.Count > 1)
                    {
                        throw new LegacyCommonException(CommonErrorCode.TGSA_TGIDDuplicated, Resources.RMC_ImportCSV_TGSA_DuplicateTalkGroupIDExists);
                    }

                    TGSARecord existingRecord = existingRecords?.FirstOrDefault();
                    ValidateEntitySet validateEntitySet = null;
                    if (existingRecord != null)
                    {
                        // The stored record takes the given columns only; the others keep their values.
                        foreach (string propName in req.PropertiesToSet)
                        {
                            // Example: a row giving TalkGroupID and QueuePriority copies those two
                            // onto the stored record, leaving PriorityMonitor and the site
                            // selection as stored.
                            PropertyInfo pInfo = typeof(TGSARecord).GetProperty(propName);
                            pInfo.SetValue(existingRecord, pInfo.GetValue(req.RecordData));
                        }

                        req.RecordData = existingRecord;
                        // Only an update carries a validation set, naming the stored record's
                        // Uuid; a new record goes with null.
                        validateEntitySet = new ValidateEntitySet
                        {
                            RelatedObject = ((IEntity)existingRecord).Uuid,
                            Type = ValidateFieldType.TGSARecord,
                            ValidateEntityList = new List<ValidatedField> { Utility.GetValidatedField(existingRecord) }
                        };
                    }

                    TGSARecord record = service.ImportTGSAFromCSV(JobContainerGuid, req, validateEntitySet);
                    // A null result still counts as a handled row but notifies no view.
                    if (record != null)
                    {
                        var uiRecords = new List<PCRManageSystemTGSAInfo> { ModelConverter.ToUiModel(record) };
                        if (existingRecord != null)
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(uiRecords);
                        }
                        else
                        {
                            ViewCacheNotifier.NotifyViewCacheAddItems(uiRecords);
                        }
                    }
                }
                catch (CommonException commonEx)
                {
                    // A CommonException keeps its own code, such as the duplicate or a column
                    // failure; anything else becomes ImportCSVFailure labelled with the row's
                    // first field.
                    CreateFailJob(commonEx, identityStr);
                }
                catch (Exception)
                {
                    CreateFailJob(new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVFailure, identityStr)), identityStr);
                }

                // Example: three rows with the second failing report 1, 2 and 3.
                progress++;
                ReportProgress(progress);
            }
        }

        /// <summary>
        /// An empty TalkGroupID fails the row; another empty column is left as it is. A site
        /// selection is named by its name; an unknown one only adds a warning.
        /// </summary>
        private ImportTGSAFromCSVRequest CreateImportRequestFromCSVRecord(CsvRecord csvRecord)
        {
            // SystemUuid.Value throws when no system was given; inside the row's try that ends as
            // an ImportCSVFailure job, so with a null system every row fails.
            var recordData = new TGSARecord { SystemUuid = SystemUuid.Value };
            var req = new ImportTGSAFromCSVRequest { SystemUuid = SystemUuid, RecordData = recordData };
            for (int i = 0; i < csvRecord.FieldCount; i++)
            {
                string header = csvFile.Headers[i];
                string value = csvRecord.Fields[i]?.Trim();
                if (string.IsNullOrEmpty(value))
                {
                    // Only an empty TalkGroupID fails the row, naming its header; a row that ends
                    // before that column raises nothing here.
                    if (header == FieldHeaders[0])
                    {
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVFailure, header));
                    }

                    continue;
                }

                if (FieldHeaders.Contains(header))
                {
                    try
                    {
                        // A conversion error that is not a CommonException becomes
                        // ImportCSVFailure naming the column; a CommonException passes through
                        // unchanged.
                        Utility.SetGeneralPropertyValue(header, value, recordData);
                    }
                    catch (Exception ex) when (!(ex is CommonException))
                    {
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVFailure, header));
                    }

                    req.PropertiesToSet.Add(header);
                }
                else if (header == SiteSelectionHeader)
                {
                    // Exact, case-sensitive match on SiteSelName; a null list finds nothing.
                    PCRTGSASiteSelection siteSelection = siteSelectionList?.FirstOrDefault(s => string.Equals(s.SiteSelName, value));
                    if (siteSelection != null)
                    {
                        recordData.TGSASiteSelUuid = siteSelection.ID;
                        req.PropertiesToSet.Add(nameof(TGSARecord.TGSASiteSelUuid));
                    }
                    else
                    {
                        // Warnings accumulate across unknown names in the row; the selection stays
                        // unset, so an update keeps its stored one.
                        req.WarningMsg += string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCSV_SAC_CannotLocateSiteSelection, value);
                    }
                }
            }

            return req;
        }
    }
}
