/*
 * Reads pages of radio system info from the server for an optional group, converts each record to
 * a UI model and times the read. GetTotalCount uses the same group argument. SetValidator attaches
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrSystemInfoViewProvider : IItemsProvider<PCRSystemInfo>
    {
        /// <summary>
        /// A null group is passed to the server unchanged, in both the list call and the count
        /// call.
        /// </summary>
        private readonly Guid? groupId;

        public PcrSystemInfoViewProvider(Guid? groupId)
        {
            this.groupId = groupId;
        }

        public IList<PCRSystemInfo> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var ts = new Stopwatch();
            ts.Start();
            var uiModels = new List<PCRSystemInfo>();
            // Server exceptions are not caught here, so they propagate to the caller.
            var dbList = ServerAccessor.GetInstance(true, false).ListPCRRadioSystems(groupId, startIndex, length);
            foreach (var item in dbList) 
            {
                var model = ModelConverter.ToUiModel(item);
                uiModels.Add(model);
            }
            ts.Stop();
            milliseconds = (int)ts.ElapsedMilliseconds;
            return uiModels;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetPCRRadioSystemsCount(groupId);
        }

        /// <summary>
        /// No validator is attached to PCRSystemInfo items.
        /// </summary>
        public void SetValidator(PCRSystemInfo item)
        {
        }
    }
}
