/*
 * Lists all IP program systems page by page for an editable view. The private provider asks the
 * server for each range and converts every system to a UI model. It also gives each item it is
 * handed a validator through UiModelValidatorFactory, where the read-only caches leave
 * SetValidator empty.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// All IP program systems; they are edited in the view, so each gets its validator.
    /// </summary>
    public class IpProgramSystemViewCache : ViewCache<IPProgramSystem>
    {
        public IpProgramSystemViewCache() : base(new IpProgramSystemViewProvider(), null)
        {
        }

        private class IpProgramSystemViewProvider : IItemsProvider<IPProgramSystem>
        {
            public IList<IPProgramSystem> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Start index and length go to the server directly, with no page arithmetic.
                var systems = ServerAccessor.GetInstance(true).ListIPProgramSystems(startIndex, length).Select(system => ModelConverter.ToUiModel(system)).ToList();
                sw.Stop();
                milliseconds = (int)sw.ElapsedMilliseconds;
                return systems;
            }

            public int GetTotalCount()
            {
                // The count is unfiltered, like the pages.
                return ServerAccessor.GetInstance(true).GetIPProgramSystemsCount();
            }

            public void SetValidator(IPProgramSystem item)
            {
                UiModelValidatorFactory.SetValidator(item);
            }
        }
    }
}
