/*
 * Starts a compare of two historical jobs' codeplugs on the single batch compare operation, after
 * checking view access to the configurations those codeplugs belong to and clearing earlier
 * summaries.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Compares the codeplugs of exactly two selected historical jobs, while no batch compare is
    /// running; both jobs must have a codeplug file.
    /// </summary>
    internal class CompareJobsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || !(paras[0] is IList<HistoricalJob> jobs))
            {
                return false;
            }

            if (jobs.Count != 2 || CompareBatchOperation.Instance.IsRunning)
            {
                return false;
            }

            // A job with no raw data, no codeplug or no resolvable codeplug file ID disables the
            // command, which lets ExecuteCmd read RawData.Codeplug without null checks.
            return jobs.All(job => job.RawData?.Codeplug != null && CompareUtility.GetCodeplugFileIDByJobHistory(job).HasValue);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var jobs = paras[0] as IList<HistoricalJob>;
            this.LocalService.CheckAccessForConfigurationResources(jobs.Select(x => x.RawData.Codeplug.ConfigurationUuid.ToString()).ToList(), "view");

            CompareResultSummariesContext.GetInstance().CleanResult();
            CompareBatchOperation.Instance.DoCompare(jobs[0], jobs[1], CompareMode.HistoryJob);
            return true;
        }
    }
}
