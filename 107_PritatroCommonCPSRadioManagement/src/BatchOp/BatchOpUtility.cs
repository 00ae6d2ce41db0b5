using System;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Represents the helper methods for the BatchOp classes.
    /// </summary>
    public static class BatchOpUtility
    {
        /// <summary>
        /// Creates a failure job and convert "CommonException" to batch operation job. 
        /// </summary>
        /// <param name="jobContainerGuid">The id of job container.</param>
        /// <param name="jobDescription">The job description.</param>
        /// <param name="exception">"CommonException"</param>
        /// <param name="paramters">The parameters.</param>
        /// <returns></returns>
        public static BatchOperationJob CreateFailureJob(Guid jobContainerGuid, string jobDescription, CommonException exception, string[] paramters)
        {
            // The returned job is always a failure tied to the given container; the caller is
            // responsible for saving it.
            var job = new BatchOperationJob()
                          {
                              JobDescription = jobDescription,
                              ErrorCode = exception.ErrorCode,
                              JobStatus = JobStatus.Failure,
                              JobContainerUuid = jobContainerGuid
                          };

            // Parameters stay unset when no array is given; otherwise they are packed into one
            // string for the job record.
            if (paramters != null)
                job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(paramters);

            // just log the error info.
            string strErrorCode = string.Empty;
            // Casting the error code to the legacy enum is only for the log text; if it fails, an
            // empty code is logged and the job is still returned.
            try
            {
                strErrorCode = ((Pritatro.Common.LegacyCustomException.CommonErrorCode)exception.ErrorCode).ToString();
            }
            catch
            {
            }

            CommonBase.Utility.Logger.Log(strErrorCode, exception);

            return job;
        }
    }
}
