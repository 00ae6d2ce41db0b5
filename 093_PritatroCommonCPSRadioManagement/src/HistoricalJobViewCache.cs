/*
 * Loads one radio's read/write job history into a view cache, page by page. The cache is built
 * around a private provider that keeps the radio id. Each FetchRange or GetTotalCount call asks
 * the server with that id, and FetchRange turns the returned jobs into UI models. The total and
 * the pages come from separate server calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The read/write jobs a radio has run, loaded page by page for its detail view.
    /// </summary>
    public class HistoricalJobViewCache : ViewCache<HistoricalJob>
    {
        public HistoricalJobViewCache(Guid radioId) : base(new HistoricalJobViewProvider(radioId), null)
        {
        }

        private class HistoricalJobViewProvider : IItemsProvider<HistoricalJob>
        {
            private readonly Guid _radioId;

            public HistoricalJobViewProvider(Guid radioId)
            {
                _radioId = radioId;
            }

            public IList<HistoricalJob> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Start index and length go to the server as they are, unlike the job container
                // and job caches, which go through JobPages.
                var jobs = ServerAccessor.GetInstance(true).ListJobsByDeviceUuid(_radioId, startIndex, length).Select(rwJob => ModelConverter.ToUiModel(rwJob)).ToList();
                sw.Stop();
                // The cast to int is exact for any fetch shorter than about 24 days.
                milliseconds = (int)sw.ElapsedMilliseconds;
                return jobs;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance(true).GetDeviceRWJobsCount(_radioId);
            }

            /// <summary>
            /// Historical jobs are only shown, so they get no validator.
            /// </summary>
            public void SetValidator(HistoricalJob item)
            {
            }
        }
    }
}
