/*
 * Builds a ViewCache of radios that use one configuration with a working codeplug, leaving out one
 * given radio. The nested provider fetches pages and the total count from the shared
 * ServerAccessor by configuration UUID. The nested filter drops the item whose ID equals the
 * excluded radio UUID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    class RadiosUsingConfigWithWorkingCodeplugViewCache : ViewCache<RadioBase>
    {
        public RadiosUsingConfigWithWorkingCodeplugViewCache(Guid configUuid, Guid excludedRadioUuid)
            : base(new WorkingCodeplugRadioProvider(configUuid), new RadiosFilter(excludedRadioUuid))
        {

        }
        public class WorkingCodeplugRadioProvider : IItemsProvider<RadioBase>
        {
            private readonly Guid _configUuid;

            public WorkingCodeplugRadioProvider(Guid configUuid)
            {
                _configUuid = configUuid;
            }

            public IList<RadioBase> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = new Stopwatch();
                // milliseconds starts at zero and gains the fetch time, then, after Restart, the
                // conversion time, so it reports their sum. For example, 40 ms fetching plus 5 ms
                // converting gives 45.
                milliseconds = 0;
                sw.Start();
                var radioSummaries = ServerAccessor.GetInstance().GetRadioListUsingConfigWithWorkingCodeplug(_configUuid, startIndex, length);
                sw.Stop();
                milliseconds = milliseconds + (int)sw.ElapsedMilliseconds;
                sw.Restart();
                List<RadioBase> radios = new List<RadioBase>();
                foreach (var rawRd in radioSummaries)
                {
                    var radio = ModelConverter.ToUiModel(rawRd);
                    radios.Add(radio);
                }
                sw.Stop();
                milliseconds = milliseconds + (int)sw.ElapsedMilliseconds;
                return radios;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance().GetRadiosCountUsingConfigWithWorkingCodeplug(_configUuid);
            }

            public void SetValidator(RadioBase item)
            {
                // Each radio gets its validator from UiModelValidatorFactory, as in
                // RadiosUsingConfigViewCache.
                UiModelValidatorFactory.SetValidator(item);
            }
        }

        public class RadiosFilter : IFilter<RadioBase>
        {
            private readonly Guid _excludedRadioUuid;
            public RadiosFilter(Guid radioUuid)
            {
                _excludedRadioUuid = radioUuid;
            }

            public bool IsFilterOut(RadioBase item)
            {
                // Returns true only for the excluded radio, which removes it from the view; every
                // other radio stays.
                return item.ID == _excludedRadioUuid;
            }
        }
    }
}
