/*
 * Imports shareable-set permissions from a parsed CSV file as a one-step batch operation. OnDoWork
 * sets the thread culture and then calls CreatePermissions. CreatePermissions checks each record's
 * field count, builds one ShareableSetPermission per record through CreatePermission and its
 * per-column validators, and rejects the whole file if any Role, SetCategory, SetName and
 * Permission combination repeats. The finished list goes to the shareable-set permission service
 * in a single call. An exception thrown along the way becomes one failed job, while a clean run
 * adds one success job through GenerateJob.
 */
namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Common.CommonUtility.CSV;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.ResourceRepository;
    using Server.CommonDBConstants.AccessControl;
    using Server.EntityModel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class <c>ImportShareableSetPermissionsBatchOp</c> is an BatchOp for processing imports of ShareableSetPermissions from a CSV file.
    /// </summary>
    public class ImportShareableSetPermissionsBatchOp : ImportFileToGridBatchOpBase
    {
        private const string JobDescription = "Set Permissions";
        /// <summary>
        /// Values are lowercased before the lookup, so "View" and "MODIFY" pass while "edit" fails.
        /// </summary>
        private static readonly string[] allowedPermissions = new string[] { "view", "modify" };
        /// <summary>
        /// The limit applies to the trimmed value: a 200-character set name passes and a
        /// 201-character one fails.
        /// </summary>
        private const int SetCategoryAndNameMaxLength = 200;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="csvFile"></param>
        /// <param name="cultureInfo"></param>
        public ImportShareableSetPermissionsBatchOp(CsvFile csvFile, CultureInfo cultureInfo) : base(csvFile, cultureInfo)
        {
            // A single placeholder entry makes SelectedItems.Count equal 1, so each ReportProgress
            // call in OnDoWork reports the whole import as one finished item.
            SelectedItems = new List<string>() { string.Empty };
        }

        /// <inheritdoc/>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Cancellation is checked only here, before any parsing starts.
            if (CancellationPending)
            {
                return;
            }

            var shareableSetPermissionService = ServiceContainer.Instance.ShareableSetPermissionService;
            // Set before parsing so that the string.Format calls in the validators, which pass no
            // culture, format their messages in the import's culture.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            // Parse values from csvFile, generate jobs
            try
            {
                // Any validation failure throws before the service call, so nothing is sent unless
                // every record is valid.
                var data = CreatePermissions();
                shareableSetPermissionService.ImportShareableSetPermissionsFromCSV(JobContainerGuid, data);
            }
            catch (CommonException commException)
            {
                // Validation errors thrown as LegacyCommonException land here too. The one
                // excluded error code adds no failed job, so that case ends with progress reported
                // but neither a failed nor a success job.
                if (commException.ErrorCode != (int)CommonErrorCode.ShrdSetsBatchEdit_AtLeastOnePermissionMustBeEdited)
                {
                    this.CreateFailJob(commException, JobDescription);
                }
                this.ReportProgress(SelectedItems.Count);
                return;
            }
            catch (Exception exception)
            {
                this.ReportProgress(SelectedItems.Count);
                // Other exceptions are wrapped as an import-failed error that carries the original
                // message, so the failed job still shows a reason.
                CommonException exp = new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileFailed, new string[] { exception.Message }));
                this.CreateFailJob(exp, JobDescription);
                return;
            }

            this.ReportProgress(SelectedItems.Count);
            // Reached only when parsing and the service call both succeeded. The success job has
            // no error code and joins this operation's job container.
            this.GenerateJob();
        }
        
        private void GenerateJob()
        {
            var job = new BatchOperationJob()
            {
                JobDescription = JobDescription,
                ErrorCode = null,
                JobStatus = Pritatro.CommonCPS.Server.CommonDBConstants.JobStatus.Success,
                JobContainerUuid = this.JobContainerGuid
            };

            ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
        }

        /// <summary>
        /// Builds the list in record order and throws on the first problem instead of collecting
        /// all errors.
        /// </summary>
        private List<ShareableSetPermission> CreatePermissions()
        {
            var result = new List<ShareableSetPermission>();
            foreach (var r in this.csvFile.Records)
            {
                // A record with more or fewer fields than the header would misalign the columns,
                // so it fails with its 1-based position; for example, the third record reports 3.
                if (r.FieldCount != this.csvFile.HeaderCount)
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileFailed,
                        new string[] { string.Format(CultureInfo.InvariantCulture, Resources.RMC_ImportCsv_WrongFieldCount, this.csvFile.Records.IndexOf(r) + 1) }));
                }

                var permission = this.CreatePermission(r);
                result.Add(permission);
            }

            ValidateDuplicates(result);
            return result;
        }

        /// <summary>
        /// Fields are matched to headers by index, so column order in the file does not matter as
        /// long as every header is one of the four known names.
        /// </summary>
        private ShareableSetPermission CreatePermission(CsvRecord r)
        {
            var result = new ShareableSetPermission();
            for (int i = 0; i < r.FieldCount; i++)
            {
                string key = this.csvFile.Headers[i];
                string value = r.Fields[i].Trim();
                // This runs before the header switch, so an empty value under an unknown header
                // reports empty values rather than malformed headers.
                ValidateEmptyValue(value);

                switch (key)
                {
                    case "Role":
                        ValidateRoleField(value);
                        break;
                    case "SetName":
                        ValidateSetNameField(value);
                        break;
                    case "SetCategory":
                        ValidateSetCategoryField(value);
                        break;
                    case "Permission":
                        ValidatePermissionField(value);
                        break;
                    default:
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileFailed,
                            new string[] { Resources.RMC_ImportCsv_MalformedHeaders }));
                }

                // Reached only after the trimmed value passed the validator for its header.
                Utility.SetGeneralPropertyValue(key, value, result);
            }

            return result;
        }

        private static void ValidateEmptyValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileWarning,
                    new string[] { Resources.RMC_ImportCsv_EmptyValues }));
            }
        }

        private static void ValidateRoleField(string entity)
        {
            // Reserved access-control entities are rejected as roles in this import.
            if (AccessControlEntities.ReservedEntities.Contains(entity))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileWarning,
                    new string[] { string.Format(Resources.RMC_RmWidePermission_ReservedEntityError, entity) }));
            }
        }

        private static void ValidateSetNameField(string setName)
        {
            if (setName.Length > SetCategoryAndNameMaxLength)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileWarning,
                    new string[] { string.Format(Resources.RMC_ImportCsv_SetNameLength_Error, setName) }));
            }
        }

        private static void ValidateSetCategoryField(string setCategory)
        {
            if (setCategory.Length > SetCategoryAndNameMaxLength)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileWarning,
                    new string[] { string.Format(Resources.RMC_ImportCsv_SetCategoryLength_Error, setCategory) }));
            }
        }

        private static void ValidatePermissionField(string permission)
        {
            if (!allowedPermissions.Contains(permission.ToLowerInvariant()))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileWarning,
                    new string[] { string.Format(Resources.RMC_ImportCsv_InvalidPermission, permission) }));
            }
        }

        private static void ValidateDuplicates(List<ShareableSetPermission> requestData)
        {
            // Groups records on all four fields. A group with a second element (Skip(1).Any())
            // means two records match, so two rows of Admin/Cat/SetA/view fail the whole file.
            if (requestData.GroupBy(x => new { x.Role, x.SetCategory, x.SetName, x.Permission }).Where(x => x.Skip(1).Any()).Any())
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RMC_ImportCsvFileWarning,
                    new string[] { Resources.RMC_ImportCsv_DupliacteRows }));
            }
        }
    }
}
