/*
 * Loads the jobs of one job container into a view cache, page by page. The constructor keeps only
 * the container's Uuid, so a null container fails at construction. FetchRange maps the cache's
 * range onto server pages through JobPages and converts each job summary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The jobs of one job container.
    /// </summary>
    public class JobViewCache : ViewCache<JobBase>
    {
        public JobViewCache(JobContainerSummaryDTO jobContainer) : base(new JobViewProvider(jobContainer.Uuid), null)
        {
        }

        private class JobViewProvider : IItemsProvider<JobBase>
        {
            private readonly Guid _jbcUuid;

            public JobViewProvider(Guid jbcUuid)
            {
                _jbcUuid = jbcUuid;
            }

            public IList<JobBase> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Example: with startIndex 25 and length 10, pages 2 and 3 (rows 20 to 39) are
                // read, and skipping 5 leaves rows 25 to 34. A start of 20 reads only page 2. A
                // length of 0 returns an empty list without asking the server.
                var jobs = JobPages.Read(startIndex, length, (page, size) => ServerAccessor.GetInstance(true).ListJobSummary(_jbcUuid, page, size))
                    .Select(summary => ModelConverter.ToUiModel(summary)).ToList();
                sw.Stop();
                milliseconds = (int)sw.ElapsedMilliseconds;
                return jobs;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance(true).GetJobCount(_jbcUuid);
            }

            /// <summary>
            /// Jobs are only shown, so they get no validator.
            /// </summary>
            public void SetValidator(JobBase item)
            {
            }
        }
    }
}
