/*
 * Supplies pages of UI radios for one group and work mode to the radio view caches. FetchRange
 * wraps the server query in a performance measurement tagged with the group's name. It converts
 * each returned summary, drops any that fail to convert and clears the shared available-options
 * cache. It then adds its own elapsed time to a running UI total. GetTotalCount asks the group
 * service for the count over the same group and work mode.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioProvider : IItemsProvider<RadioBase>
    {
        private readonly Group _group;
        private readonly WorkMode _radioWorkMode;

        #region Methods
        public RadioProvider(Group group, WorkMode workMode)
        {
            _group = group;
            _radioWorkMode = workMode;
        }
        #endregion

        #region IItemsProvider<RadioBase>

        public IList<RadioBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            List<RadioBase> radioViewList = new List<RadioBase>();

            // This reads _group.Name here and _group.ID below, so FetchRange needs a non-null
            // group.
            using (PerformanceMeasure.StartNewAutomatic(new OperationInfo(OperationType.RetrieveObject, "Radios")
                .AddOrUpdateParameter("Group", _group.Name)))
            {
                
                IList<RadioSummaryDTO> radioViewSummaryList = SharedServices.ServerAccessor.GetInstance()
                    .GetRadioSummaries(startIndex, length, _group.ID, _radioWorkMode);

                foreach (RadioSummaryDTO radioViewSummary in radioViewSummaryList)
                {
                    RadioBase radio;
                    try
                    {
                        // An exception here drops only this radio. A page can therefore hold fewer
                        // than length items: for example, 50 requested with 2 failed conversions
                        // returns 48.
                        radio = ModelConverter.ToUiModel(radioViewSummary);
                    }
                    catch
                    {
                        // skip radio if corrupted
                        continue;
                    }
                    radioViewList.Add(radio);
                }
                // The cache is cleared after every page load, inside the measured block.
                AvailableOptionsCache.Instance.Clear();
            }

            stopWatch.Stop();
            milliseconds = (int)stopWatch.ElapsedMilliseconds;

            // This total adds up across calls and is not reset here.
            RuntimeInfo.ElapsedMillisecondsToUI += milliseconds;
            return radioViewList;
        }

        public int GetTotalCount()
        {
            // This count is not reduced by radios that FetchRange skipped because they failed to
            // convert.
            return SharedServices.ServiceContainer.Instance.GroupService.GetRadioCount(_group.ID, _radioWorkMode);

        }

        public void SetValidator(RadioBase item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }

        #endregion
    }
}
