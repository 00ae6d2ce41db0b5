/*
 * Reads pages of radio system summaries from the server for an optional group and converts each to
 * a UI model. Each read is timed with a Stopwatch and is also wrapped in a performance
 * measurement. GetTotalCount asks the server for the summary count with the same group.
 * SetValidator hands items to UiModelValidatorFactory.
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
    public class PcrSystemViewProvider : IItemsProvider<PCRSystem>
    {
        private readonly Guid? groupId;

        public PcrSystemViewProvider(Guid? groupId)
        {
            this.groupId = groupId;
        }

        public IList<PCRSystem> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var ts = new Stopwatch();
            ts.Start();
            var uiModels = new List<PCRSystem>();
            // The measurement is labelled as a window-open operation named Radio Systems. The
            // using block disposes it when the read ends, including when the server call throws.
            using (var m = Pritatro.Common.LogUtility.PerformanceMeasurement.PerformanceMeasure.StartNewAutomatic(
                        new Pritatro.Common.LogUtility.PerformanceMeasurement.OperationInfo(Pritatro.Common.LogUtility.PerformanceMeasurement.OperationType.WindowOpen, "Radio Systems"), null))
            {
                var dbList = ServerAccessor.GetInstance(true, false).ListPCRRadioSystemSummaries(groupId, startIndex, length);
                foreach (var item in dbList)
                {
                    // The second argument here is false, while the radio-link providers in this
                    // document pass true.
                    var model = ModelConverter.ToUiModel(item, false);
                    uiModels.Add(model);
                }
            }
            // The Stopwatch runs outside the measurement, so the reported time also covers
            // creating the list.
            ts.Stop();
            milliseconds = (int)ts.ElapsedMilliseconds;
            return uiModels;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetPCRRadioSystemSummariesCount(groupId);
        }

        public void SetValidator(PCRSystem item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
