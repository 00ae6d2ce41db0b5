/*
 * Imports radio permissions from a parsed CSV file as a single-step batch job. CreateRequestData
 * turns every record into a RadioPermission, checking field counts, empty values, reserved
 * entities, 10-character serial numbers, view or modify permissions and duplicate rows, and throws
 * on the first failure. Only a fully valid list reaches the radio permission service; any
 * exception becomes a failure job, and success adds a completed job.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.Server.CommonDBConstants.AccessControl;


namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportRadioPermissionsBatchOp : ImportFileToGridBatchOpBase
    {
        private const string JobDescription = "Radio Permissions";
        /// <summary>
        /// Compared against the lowercased input, so View, VIEW and view are all accepted and
        /// anything else is rejected.
        /// </summary>
        private readonly static string[] allowedPermissions = new string[] { "view", "modify" };

        public ImportRadioPermissionsBatchOp(CsvFile csvFile, CultureInfo cultureInfo) :
            base(csvFile, cultureInfo)
        {
            // A single placeholder item keeps SelectedItems.Count at 1, so each progress report
            // marks the one step complete.
            SelectedItems = new List<string> { string.Empty };
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (CancellationPending)
                return;

            IRadioPermissionService service = ServiceContainer.Instance.RadioPermissionService;
            // Applies the caller's culture to this worker thread before the records are processed.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            try
            {
                List<RadioPermission> data = this.CreateRequestData();
                // The import call takes only the data; the job container GUID is used just for the
                // jobs created afterward.
                service.ImportRadioPermissionsFromCSV(data);
            }
            catch (CommonException ex)
            {
                // Every CommonException, including the LegacyCommonException thrown by validation,
                // produces a failure job here; progress is reported first so the step shows as
                // finished.
                ReportProgress(SelectedItems.Count);
                CreateFailJob(ex, JobDescription);
                return;
            }
            catch (Exception err)
            {
                ReportProgress(SelectedItems.Count);
                // Errors outside CommonException are wrapped as ImportCSVError with the original
                // message so they also go through CreateFailJob.
                var commonException = new LegacyCommonException(
                    CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVError, new[] { err.Message }));
                CreateFailJob(commonException, JobDescription);
                return;
            }
            ReportProgress(SelectedItems.Count);

            // Only reached when building and importing both succeeded.
            this.GenerateJob();
        }

        private void GenerateJob()
        {
            // The completed job carries no error code and is filed under this job's container
            // GUID.
            var job = new BatchOperationJob
            {
                JobDescription = JobDescription,
                ErrorCode = null,
                JobStatus = JobStatus.JobComplete,
                JobContainerUuid = JobContainerGuid
            };

            ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
        }

        private List<RadioPermission> CreateRequestData()
        {
            var data = new List<RadioPermission>();
            foreach (CsvRecord r in this.csvFile.Records)
            {
                // A row whose field count differs from the header count stops the import; its
                // 1-based position is reported, so the first record reads 1.
                if (r.FieldCount != this.csvFile.HeaderCount)
                {
                    LegacyCommonException exception = new LegacyCommonException(
                        CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVError,
                        new string[] { string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCsv_WrongFieldCount, this.csvFile.Records.IndexOf(r) + 1) }));

                    throw exception;
                }

                RadioPermission rowData = this.ProcessRecord(r);
                data.Add(rowData);
            }

            // Duplicate checking runs over the full list once every row is built.
            ValidateDuplicates(data);
            return data;
        }

        private RadioPermission ProcessRecord(CsvRecord r)
        {
            RadioPermission result = new RadioPermission();
            for (int i = 0; i < r.FieldCount; i++)
            {
                // Header i names field i, and values are trimmed before validation, so surrounding
                // spaces never reach the model.
                string propName = this.csvFile.Headers[i];
                string value = r.Fields[i].Trim();

                ValidateEmptyValue(value);

                switch (propName)
                {
                    case "Entity":
                        ValidateEntityField(value);
                        break;

                    case "SerialNumber":
                        ValidateSerialNumberField(value);
                        break;

                    case "Permission":
                        ValidatePermissionField(value);
                        break;

                    // Any unexpected header fails on the first record, at the field for that
                    // column.
                    default:
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVError,
                            new[] { Resources.RMC_ImportCsv_MalformedHeaders }));
                }

                // Copies the trimmed value into the RadioPermission property whose name matches
                // the header.
                Utility.SetGeneralPropertyValue(propName, value, result);
            }

            return result;
        }

        private static void ValidateEmptyValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { Resources.RMC_ImportCsv_EmptyValues }));
            }
        }

        private static void ValidateEntityField(string entity)
        {
            if (AccessControlEntities.ReservedEntities.Contains(entity))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { string.Format(Resources.RMC_ImportCsv_ReservedEntityError, entity) }));
            }
        }

        private static void ValidateSerialNumberField(string serialNumber)
        {
            // Exactly 10 characters are required: 0123456789 passes, while 9 or 11 characters fail
            // with the value appended to the message.
            if (serialNumber.Length != 10)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { Resources.CPS2_Invalid_Serial_Number + ": " + serialNumber }));
            }
        }

        private static void ValidatePermissionField(string permission)
        {
            if (!allowedPermissions.Contains(permission.ToLowerInvariant()))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { string.Format(Resources.RMC_ImportCsv_InvalidPermission, permission) }));
            }
        }

        private static void ValidateDuplicates(List<RadioPermission> requestData)
        {
            // Two rows equal on Entity, SerialNumber and Permission reject the whole file; the
            // same serial number with view and with modify makes two distinct rows and passes.
            if (requestData.GroupBy(x => new { x.Entity, x.SerialNumber, x.Permission }).Where(x => x.Skip(1).Any()).Any())
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { Resources.RMC_ImportCsv_DupliacteRows }));
            }
        }
    }
}
