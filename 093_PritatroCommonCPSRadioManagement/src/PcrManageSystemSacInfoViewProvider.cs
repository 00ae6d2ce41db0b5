/*
 * Supplies pages of SAC info records for one system to PcrManageSystemSacInfoViewCache. FetchRange
 * asks the server accessor for a range of the system's records, converts each row to a UI model
 * and reports the elapsed milliseconds. GetTotalCount uses the matching count query on the same
 * system ID, and each item gets its validator from UiModelValidatorFactory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;


namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrManageSystemSacInfoViewProvider : IItemsProvider<PCRManageSystemSACInfo>
    {
        private readonly Guid _systemUuid;
        public PcrManageSystemSacInfoViewProvider(Guid systemUuid)
        {
            _systemUuid = systemUuid;
        }

        public IList<PCRManageSystemSACInfo> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopwatch = new Stopwatch(); 
            stopwatch.Start(); 

            // The server does the paging, since startIndex and length are passed straight through.
            var result = ServerAccessor.GetInstance(true, false).GetALLSACRecords(_systemUuid, startIndex, length);

            var pcrManageSystemSacInfoView = new List<PCRManageSystemSACInfo>();
            foreach (var row in result)
            {
                var zoneSet = ModelConverter.ToUiModel(row);
                pcrManageSystemSacInfoView.Add(zoneSet);
            }
            stopwatch.Stop();
            milliseconds = (int)stopwatch.ElapsedMilliseconds;

            return pcrManageSystemSacInfoView;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetALLSACRecordsCount(_systemUuid);
        }

        public void SetValidator(PCRManageSystemSACInfo item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
