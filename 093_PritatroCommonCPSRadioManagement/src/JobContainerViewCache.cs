using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Job containers, all of them or only the read/write (true) or batch (false) ones; the count
    /// takes the same filter as the pages.
    /// </summary>
    public class JobContainerViewCache : ViewCache<JobContainer>
    {
        public JobContainerViewCache() : this(null)
        {
        }

        public JobContainerViewCache(bool? isRwJbc) : base(new JobContainerViewProvider(isRwJbc), null)
        {
        }

        private class JobContainerViewProvider : IItemsProvider<JobContainer>
        {
            private readonly bool? _isRwJbc;

            public JobContainerViewProvider(bool? isRwJbc)
            {
                _isRwJbc = isRwJbc;
            }

            public IList<JobContainer> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = Stopwatch.StartNew();
                var containers = JobPages.Read(startIndex, length, (page, size) => ServerAccessor.GetInstance(true).ListJbcSummarys(_isRwJbc, page, size))
                    .Select(summary => ModelConverter.ToUiModel(summary)).ToList();
                sw.Stop();
                milliseconds = (int)sw.ElapsedMilliseconds;
                return containers;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance(true).GetJbcCount(_isRwJbc);
            }

            /// <summary>
            /// Job containers are only shown, so they get no validator.
            /// </summary>
            public void SetValidator(JobContainer item)
            {
            }
        }
    }
}
