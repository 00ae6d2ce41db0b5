/*
 * Reads pages of system radio info from the server for an optional group, converts each record to
 * a UI model and times the read. GetTotalCount asks the server for the count with the same group.
 * SetValidator attaches nothing.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Diagnostics;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrSystemRadioInfoViewProvider : IItemsProvider<PCRSystemRadioInfo>
    {
        /// <summary>
        /// A null group is passed unchanged to both server calls.
        /// </summary>
        private readonly Guid? groupId;

        public PcrSystemRadioInfoViewProvider(Guid? groupId)
        {
            this.groupId = groupId;
        }

        public IList<PCRSystemRadioInfo> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var ts = new Stopwatch();
            ts.Start();
            var uiModels = new List<PCRSystemRadioInfo>();
            // Server exceptions propagate to the caller, because nothing here catches them.
            var dbList = ServerAccessor.GetInstance(true, false).ListPCRSystemRadioInfos(groupId, startIndex, length);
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
            return ServerAccessor.GetInstance(true, false).GetPCRSystemRadioInfosCount(groupId);
        }

        /// <summary>
        /// No validator is attached to PCRSystemRadioInfo items.
        /// </summary>
        public void SetValidator(PCRSystemRadioInfo item)
        {
        }
    }
}
