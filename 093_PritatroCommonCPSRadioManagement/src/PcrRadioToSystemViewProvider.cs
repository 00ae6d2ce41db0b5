/*
 * Lists the systems linked to one radio. The server list call takes no paging arguments, so the
 * first page returns the whole list and every later page returns nothing. GetTotalCount reports
 * the server's count for the same radio.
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
    public class PcrRadioToSystemViewProvider : IItemsProvider<PCRSystem>
    {
        private readonly Guid radioUuid;

        public PcrRadioToSystemViewProvider(Guid radioUuid)
        {
            this.radioUuid = radioUuid;
        }

        public IList<PCRSystem> FetchRange(int startIndex, int length, out int milliseconds)
        {
            // Pages after the first do no server work, so they report zero milliseconds.
            milliseconds = 0;
            // Only a request starting at index 0 reaches the server, whatever length is requested.
            if (startIndex == 0)
            {
                var ts = new Stopwatch();
                ts.Start();
                var uiModels = new List<PCRSystem>();
                var dbList = ServerAccessor.GetInstance(true, false).ListPCRSystemsByRadio(radioUuid);
                foreach (var item in dbList)
                {
                    var model = ModelConverter.ToUiModel(item, true);
                    uiModels.Add(model);
                }
                ts.Stop();
                milliseconds = (int)ts.ElapsedMilliseconds;
                return uiModels;
            }
            // For example, if 700 systems exist, a request at start index 0 returns all 700 and a
            // request at 500 returns an empty list.
            return new List<PCRSystem>();
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetPCRSystemCountByRadio(radioUuid);
        }

        public void SetValidator(PCRSystem item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
