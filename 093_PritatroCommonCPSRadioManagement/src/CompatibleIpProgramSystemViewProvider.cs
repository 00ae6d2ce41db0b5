using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Fetches pages of the IP program systems the server matches to all of the given radios; the
    /// count uses the same radio list so the pages stay consistent with the total.
    /// </summary>
    public class CompatibleIpProgramSystemViewProvider : IItemsProvider<IPProgramSystem>
    {
        private readonly List<Guid> _radioUuidList;

        public CompatibleIpProgramSystemViewProvider(List<Guid> radioUUIDList)
        {
            _radioUuidList = radioUUIDList;
        }

        public IList<IPProgramSystem> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            var list = new List<IPProgramSystem>();
            foreach (var system in ServerAccessor.GetInstance().ListMatchedIPProgramSystems(_radioUuidList, startIndex, length))
            {
                list.Add(ModelConverter.ToUiModel(system));
            }
            sw.Stop();
            milliseconds = (int)sw.ElapsedMilliseconds;
            return list;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetMatchedIPProgramSystemCount(_radioUuidList);
        }

        /// <summary>
        /// The systems are offered for choosing, not editing, so they get no validator.
        /// </summary>
        public void SetValidator(IPProgramSystem item)
        {
        }
    }
}
