/*
 * Imports configuration permissions from a parsed CSV file as a single-step batch job. OnDoWork
 * builds a ConfigurationPermission for every record through CreatePermissions, which checks field
 * counts, per-column values, header names and duplicate rows, and throws on the first problem. The
 * service therefore receives either the whole validated list or nothing. Failures become failure
 * jobs under the job container GUID, except size-limit errors, and a successful import records a
 * completed job.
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
using Pritatro.CommonCPS.Server.CommonDBConstants.AccessControl;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;


namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportConfigurationPermissionsBatchOp : ImportFileToGridBatchOpBase
    {
        /// <summary>
        /// Names of up to 120 characters pass; 121 or more are rejected by
        /// ValidateConfigurationNameField.
        /// </summary>
        private const int MaxConfigurationNameLength = 120;
        private const string JobDescription = "Configuration Permissions";

        public ImportConfigurationPermissionsBatchOp(CsvFile csvFile, CultureInfo cultureInfo) :
            base(csvFile, cultureInfo)
        {
            // One placeholder entry makes SelectedItems.Count equal 1, so each
            // ReportProgress(SelectedItems.Count) call reports the single step as done.
            SelectedItems = new List<string> { string.Empty };
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (CancellationPending)
                return;

            IConfigurationPermissionService service = ServiceContainer.Instance.ConfigurationPermissionService;
            // Sets this worker thread's culture to the caller's culture before the CSV values are
            // processed.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            try
            {
                List<ConfigurationPermission> data = CreatePermissions();
                service.ImportConfigurationPermissionsFromCSV(JobContainerGuid, data);
            }
            catch (CommonException e1)
            {
                // Validation errors from CreatePermissions are LegacyCommonException, which is
                // assignable to CommonException, so they land here; only ImportSizeLimitExceeded
                // skips the failure job.
                if (e1.ErrorCode != (int)CommonErrorCode.ImportSizeLimitExceeded)
                {
                    CreateFailJob(e1, JobDescription);
                }

                ReportProgress(SelectedItems.Count);
                return;
            }
            catch (Exception e2)
            {
                ReportProgress(SelectedItems.Count);
                // Any other exception is wrapped as an ImportCSVError carrying its message so it
                // can be recorded through CreateFailJob as well.
                var commonException = new LegacyCommonException(
                    CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVError, new[] { e2.Message }));
                CreateFailJob(commonException, JobDescription);
                return;
            }
            ReportProgress(SelectedItems.Count);

            // Reached only when building the list and the service call both returned without
            // throwing.
            CreateJob();
        }

        private void CreateJob()
        {
            // A null ErrorCode and JobComplete status mark the import as succeeded under this job
            // container.
            BatchOperationJob job = new BatchOperationJob
            {
                JobDescription = JobDescription,
                ErrorCode = null,
                JobStatus = JobStatus.JobComplete,
                JobContainerUuid = JobContainerGuid
            };

            ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
        }

        private List<ConfigurationPermission> CreatePermissions()
        {
            var data = new List<ConfigurationPermission>();
            foreach (CsvRecord r in this.csvFile.Records)
            {
                // A row whose field count differs from the header count aborts the import; the
                // message gives a 1-based row number, so the third record reports 3.
                if (r.FieldCount != this.csvFile.HeaderCount)
                {
                    LegacyCommonException exception = new LegacyCommonException(
                        CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVError,
                        new string[] { string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCsv_WrongFieldCount, this.csvFile.Records.IndexOf(r) + 1) }));

                    throw exception;
                }

                ConfigurationPermission obj = this.CreatePermission(r);
                data.Add(obj);
            }

            // Duplicates are checked only after every row has been built and validated on its own.
            // With no records, the empty list passes and is sent to the service as is.
            ValidateDuplicates(data);
            return data;
        }

        private ConfigurationPermission CreatePermission(CsvRecord r)
        {
            ConfigurationPermission result = new ConfigurationPermission();
            for (int i = 0; i < r.FieldCount; i++)
            {
                // Columns are matched to headers by position, so field i is named by header i.
                string propName = this.csvFile.Headers[i];
                string value = r.Fields[i].Trim();

                // Values are trimmed first, so a field of only spaces counts as empty and is
                // rejected.
                ValidateEmptyValue(value);

                switch (propName)
                {
                    case "Role":
                        ValidateEntityField(value);
                        break;

                    case "ConfigurationName":
                        ValidateConfigurationNameField(value);
                        break;

                    case "Permission":
                        ValidatePermissionField(value);
                        break;

                    // Header names are checked per field, so any header other than Role,
                    // ConfigurationName or Permission fails on the first record.
                    default:
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVError,
                            new[] { Resources.RMC_ImportCsv_MalformedHeaders }));
                }

                // Assigns the trimmed value to the property whose name equals the header.
                Utility.SetGeneralPropertyValue(propName, value, result);
            }

            return result;
        }

        private static void ValidateDuplicates(List<ConfigurationPermission> requestData)
        {
            // Groups rows by Role, ConfigurationName and Permission together; any group with two
            // or more rows rejects the whole import, while rows sharing only two of the three
            // values are allowed.
            if (requestData.GroupBy(x => new { x.Role, x.ConfigurationName, x.Permission }).Where(x => x.Skip(1).Any()).Any())
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { Resources.RMC_ImportCsv_DupliacteRows }));
            }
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

        private static void ValidateConfigurationNameField(string configurationName)
        {
            if (configurationName.Length > MaxConfigurationNameLength)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { string.Format(Resources.RMC_ImportCsv_ConfigurationNameLength_Error, configurationName) }));
            }
        }

        private static void ValidatePermissionField(string permission)
        {
            // The input is lowercased before lookup, so it matches only if the list holds the
            // lowercase form.
            if (!AllowedPermissions.Contains(permission.ToLowerInvariant()))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ImportCSVDuplicatedRows,
                    new[] { string.Format(Resources.RMC_ImportCsv_InvalidPermission, permission) }));
            }
        }

        private static readonly string[] AllowedPermissions = AccessControlPermissions.ConfigurationPermissions;
    }
}
