/*
 * Flattens one job detail and its radio into a single row. It holds the detail and container
 * Guids, name, type, dates, job and cruncher status, error code, messages and parameters, then
 * PAC, work mode and migration flag, and finally the radio's model, product identifier, device id,
 * serial number, template, configuration and alias.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class ReadWriteJobViewSummaryDTO
    {
        #region JobDetail common fields

        public Guid JobDetailId { get; set; }

        /// <summary>
        /// JobContainerUuid is a plain Guid here, unlike the nullable one on JobDTO, so it cannot
        /// be null in this row.
        /// </summary>
        public Guid JobContainerUuid { get; set; }

        public string Name { get; set; }

        public JobType JobType { get; set; }

        public DateTime? ExecutedDate { get; set; }

        public DateTime? CreatedDate { get; set; }

        /// <summary>
        /// JobStatus is not nullable here, while the radio summaries hold it as JobStatus?, so a
        /// row always carries a status value.
        /// </summary>
        public JobStatus JobStatus { get; set; }

        public CruncherStatus CruncherStatus { get; set; }

        /// <summary>
        /// ErrorCode stays nullable, so null still means that no code was set.
        /// </summary>
        public int? ErrorCode { get; set; }

        public string WarningMessage { get; set; }

        public string ErrorMessage { get; set; }

        public string Parameters { get; set; }

        #endregion JobDetail common fields

        public PacIdentifier Pac { get; set; }

        public WorkMode WorkMode { get; set; }

        public bool IsMigrationJob { get; set; }

        public string InformationMessage { get; set; }

        #region RadioSummary common fields

        public string ModelNumber { get; set; }

        /// <summary>
        /// ProductIdentifier matches a TELTERARadioSummaryDTO member, not one on the base summary.
        /// </summary>
        public string ProductIdentifier { get; set; }

        public string DeviceID { get; set; }

        public string SerialNumber { get; set; }

        public string TemplateName { get; set; }

        public string ConfigurationName { get; set; }

        public string RadioAlias { get; set; }

        #endregion RadioSummary common fields
    }
}
