/*
 * Builds a ViewCache of radios that use one configuration, fetched page by page through the nested
 * RadioProvider. The provider asks the shared ServerAccessor for radio summaries and a count tied
 * to the configuration UUID, then converts the summaries to UI radios. When asked, it attaches a
 * validator to each item through UiModelValidatorFactory.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Diagnostics;
using System.Linq;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    class RadiosUsingConfigViewCache : ViewCache<RadioBase>
    {
        public RadiosUsingConfigViewCache(Guid configUuid)
            : base(new RadioProvider(configUuid))
        {

        }
        public class RadioProvider : IItemsProvider<RadioBase>
        {
            private readonly Guid _configUuid;

            public RadioProvider(Guid configUuid)
            {
                _configUuid = configUuid;
            }

            public IList<RadioBase> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                List<RadioBase> radios;
                // The automatic measurer and its two sub-measurers time the server fetch and the
                // conversion separately under a Radio operation. The stopwatch supplies the
                // overall total returned through milliseconds.
                using (IAutomaticPerformanceMeasurer measurer = PerformanceMeasure.StartNewAutomatic(new OperationInfo(OperationType.Radio, "Radios using Configuration")))
                {
                    List<RadioSummaryDTO> radioSummaries;
                    using (measurer.StartAutomaticSubMeasurer("Get Radios"))
                    {
                        // This fetch calls GetInstance with two flag arguments, unlike
                        // GetTotalCount, which uses the parameterless call.
                        radioSummaries = ServerAccessor.GetInstance(true, false).GetRadioListUsingConfig(_configUuid, startIndex, length);
                    }
                    using (measurer.StartAutomaticSubMeasurer("Convert to UI model"))
                    {
                        radios = radioSummaries.Select(rawRd => ModelConverter.ToUiModel(rawRd)).ToList();
                    }
                }
                sw.Stop();
                milliseconds = (int)sw.ElapsedMilliseconds;
                return radios;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance().GetRadiosCountUsingConfig(_configUuid);
            }

            public void SetValidator(RadioBase item)
            {
                UiModelValidatorFactory.SetValidator(item);
            }
        }
    }
}
