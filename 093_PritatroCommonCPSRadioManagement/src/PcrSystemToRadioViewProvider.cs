/*
 * Reads pages of the radios linked to one radio system from the server, scoped by an optional
 * group. FetchRange and GetTotalCount both send the raw server object taken from the PCRSystemInfo
 * given to the constructor. Each record is converted to a UI model, and the read is timed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrSystemToRadioViewProvider : IItemsProvider<PCRSystem>
    {
        /// <summary>
        /// This field must not be null, because GetRawObject is called on it in every fetch and
        /// every count.
        /// </summary>
        private readonly PCRSystemInfo sysInfo;
        private readonly Guid? groupId;

        public PcrSystemToRadioViewProvider(Guid? groupId, PCRSystemInfo sysInfo)
        {
            this.sysInfo = sysInfo;
            this.groupId = groupId;
        }

        public IList<PCRSystem> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var ts = new Stopwatch();
            ts.Start();
            var uiModels = new List<PCRSystem>();
            // The raw object is fetched again on each call rather than once in the constructor.
            var dbList = ServerAccessor.GetInstance(true, false).ListRadiosByPCRRadioSystem(groupId, sysInfo.GetRawObject(), startIndex, length);
            foreach (var item in dbList)
            {
                var model = ModelConverter.ToUiModel(item, true);
                uiModels.Add(model);
            }
            ts.Stop();
            milliseconds = (int)ts.ElapsedMilliseconds;
            return uiModels;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetPCRRadioCountBySystem(groupId, sysInfo.GetRawObject());
        }

        public void SetValidator(PCRSystem item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
