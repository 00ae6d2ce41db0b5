/*
 * Converts one codeplug file on disk into a configuration on the server as a single-item batch
 * operation. OnDoWork checks the path and size, reads the bytes, and sends them with the model
 * number, flash code and configuration name to ConvertCodeplug. The outcome is recorded as one
 * job, success or failure, and progress jumps straight to 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.IO;


namespace Pritatro.CommonCPS.RadioManagement.Operation.ConfigurationEditor
{
    public class CodeplugConversionBatchOp : AbstractBatchOp<object>
    {
        #region Constructor
        
        /// <summary>
        /// Conversion inputs captured at construction and used only by OnDoWork.
        /// </summary>
        private readonly string _modelNumber;
        private readonly string _configurationName;
        private readonly string _flashCode;
        private readonly string _codeplugPath;
        
        // Max upload import file size should = 50MB
        private const long MaxMcFileSize = 50000000L;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeplugConversionBatchOp"/> class.
        /// </summary>
        /// <param name="modelNumber"></param>
        /// <param name="configurationName">Name of the configuration.</param>
        /// <param name="flashCode"></param>
        /// <param name="codeplugPath"></param>
        public CodeplugConversionBatchOp(string modelNumber, string configurationName, string flashCode, string codeplugPath) : base(null)
        {
            _modelNumber = modelNumber;
            _configurationName = configurationName;
            _flashCode = flashCode;
            _codeplugPath = codeplugPath;

            // A single placeholder item makes this a one-item batch; the model number is never
            // read back from it.
            SelectedItems = new List<object> { modelNumber };
        }

        #endregion

        #region AbstractBatchOp Members
        
        /// <summary>
        /// Gets the type of this batch operation.
        /// </summary>
        public override JobType Type
        {
            get { return JobType.CodeplugConversion; }
        }

        /// <summary>
        /// Gets the job name.
        /// </summary>
        public override string JobName
        {
            get { return Resources.ScheduleJobName; }
        }

        /// <summary>
        /// Occurs when [about to do work].
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        protected override void OnDoWork(DoWorkEventArgs e)
        {

            // An empty path is only logged at Debug level. No job is recorded and no progress is
            // reported.
            if (string.IsNullOrEmpty(_codeplugPath))
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).Debug(
                    "Cannot start conversion operation. Path to file is null or empty", null);
                return;
            }                                                                     

            var resourceName = Resources.CodeplugConversion;
            

            // One job describes the whole conversion under the configuration name; its status is
            // set once the outcome is known.
            BatchOperationJob conversionJob = new BatchOperationJob()
            {
                JobContainerUuid = JobContainerGuid,
                JobType = JobType.CodeplugConversion,
                JobDescription = _configurationName
            };

            try
            {
                // The limit is 50,000,000 bytes, so a 50,000,001-byte file fails with
                // FileSizeExceed before any read.
                if (new FileInfo(_codeplugPath).Length > MaxMcFileSize)
                {
                    throw new LegacyCommonException(CommonErrorCode.FileSizeExceed);
                }

                byte[] content;
                try
                {
                    content = FileIO.ReadFile(_codeplugPath);                  
                }
                catch (Exception)
                {
                    // Any read error is reported as FailedToReadSourceFile, without the original
                    // exception.
                    throw new LegacyCommonException(CommonErrorCode.FailedToReadSourceFile);
                }

                // The server instance chosen depends on whether the current session is connected.
                // The resource name and the user's email are sent along with the file bytes.
                ServerAccessor.GetInstance(!RuntimeInfo.IsCurrentSessionConnected, false).ConvertCodeplug(
                    _modelNumber, _configurationName, content, _flashCode, resourceName, RuntimeInfo.UserEmail);
                   
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                // On a CommonException the job is stored as a failure with its error code, and
                // progress is still set to 1 so the batch reads as finished.
                conversionJob.JobStatus = JobStatus.Failure;
                conversionJob.ErrorCode = ex.ErrorCode;

                ServerAccessor.GetInstance(true, false).AddBatchJob(conversionJob);
                ReportProgress(1);
                return;
            }

            conversionJob.JobStatus = JobStatus.Success;
            ServerAccessor.GetInstance(true, false).AddBatchJob(conversionJob);
            ReportProgress(1);
        }
        #endregion
    }
}
