/*
 * Two ViewCache types list configurations from the server one page at a time.
 * ConfigurationViewCache covers all configurations, and ParentConfigurationViewCache covers those
 * that a given top set is assigned to. Each nested provider maps the requested range straight onto
 * a paged server query, converts each summary with ToUiModel and reports the elapsed time.
 * GetTotalCount asks the server for the matching count. Only the first provider wraps its query in
 * a performance measurement.
 */
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class ConfigurationViewCache : ViewCache<Configuration>
    {
        public ConfigurationViewCache()
            : base(new ConfigurationViewProvider(), null, 500)
        { }


        private class ConfigurationViewProvider : IItemsProvider<Configuration>
        {
            public IList<Configuration> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();

                List<Configuration> returnList = new List<Configuration>();
                // The measurement scope covers the server query and the conversion loop and ends
                // when the using block disposes it.
                OperationInfo opInfo = new OperationInfo(OperationType.RM_ConfigEditor, "Configurations");
                using (var measure = PerformanceMeasure.StartNewAutomatic(opInfo, null))
                {
                    var summaryList = ServerAccessor.GetInstance(true).GetConfigurations(startIndex, length);
                    foreach (var item in summaryList)
                    {
                        var model = item.ToUiModel();
                        returnList.Add(model);
                    }
                }
                watch.Stop();
                // milliseconds is set only here, after the measurement scope has closed, so the
                // time includes its disposal.
                milliseconds = (int)watch.ElapsedMilliseconds;

                return returnList;
            }

            public int GetTotalCount()
            {
                int countValue = 0;
                List<string> setTypes = new List<string>();
                // The count is asked for under the single type name "Configs", and the result is
                // read back under that same key.
                setTypes.Add("Configs");
                IDictionary<string, int> countResult = ServerAccessor.GetInstance(true).GetSetCount(setTypes);
                countValue = countResult["Configs"];
                return countValue;
            }

            public void SetValidator(Configuration item)
            {
            }
        }
    }

    internal class ParentConfigurationViewCache : ViewCache<Configuration>
    {
        public ParentConfigurationViewCache(Guid topSetId)
            : base(new ConfigurationViewProvider(topSetId), null, 500)
        {
        }

        private class ConfigurationViewProvider : IItemsProvider<Configuration>
        {
            /// <summary>
            /// Id of the set whose assigned configurations are listed; it stays fixed for the life
            /// of the cache.
            /// </summary>
            private readonly Guid _topSetId;

            public ConfigurationViewProvider(Guid topSetId)
            {
                _topSetId = topSetId;
            }

            public IList<Configuration> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                milliseconds = 0;

                watch.Start();

                // startIndex and length go straight to the server query, so no clipping happens
                // here.
                var summaryList = ServerAccessor.GetInstance(true).ListConfigurationsSetAssignedTo(_topSetId, startIndex, length);
                List<Configuration> returnList = new List<Configuration>();
                foreach (var item in summaryList)
                {
                    var model = item.ToUiModel();
                    returnList.Add(model);
                }

                watch.Stop();
                milliseconds += (int)watch.ElapsedMilliseconds;

                return returnList;
            }

            public int GetTotalCount()
            {
                // The count comes from its own server query for the same set and does not depend
                // on any fetched page.
                return ServerAccessor.GetInstance(true).GetConfigurationsSetAssignedToCount(_topSetId);
            }

            public void SetValidator(Configuration item)
            {
            }
        }
    }
}
