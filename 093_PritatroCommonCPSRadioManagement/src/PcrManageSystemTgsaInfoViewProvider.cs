/*
 * Reads pages of TGSA records for one system from the server, converts each to a UI model and
 * times the read. FetchRange and GetTotalCount are both scoped by the system UUID given to the
 * constructor. SetValidator hands items to UiModelValidatorFactory.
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
    public class PcrManageSystemTgsaInfoViewProvider : IItemsProvider<PCRManageSystemTGSAInfo>
    {
        private readonly Guid _systemUuid;

        public PcrManageSystemTgsaInfoViewProvider(Guid systemUuid)
        {
            _systemUuid = systemUuid;
        }

        public IList<PCRManageSystemTGSAInfo> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var timer = new Stopwatch();
            timer.Start();
            var uiModels = new List<PCRManageSystemTGSAInfo>();

            // This call has no catch. A server exception propagates to the caller, and
            // milliseconds is not reported in that case.
            var dbList = ServerAccessor.GetInstance(true, false).GetALLTGSARecords(_systemUuid, startIndex, length);
            foreach (var item in dbList)
            {
                var model = ModelConverter.ToUiModel(item);
                uiModels.Add(model);
            }

            timer.Stop();
            // The reported time covers both the server call and the conversion of every record.
            milliseconds = (int)timer.ElapsedMilliseconds;
            return uiModels;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetALLTGSARecordsCount(_systemUuid);
        }

        public void SetValidator(PCRManageSystemTGSAInfo item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
