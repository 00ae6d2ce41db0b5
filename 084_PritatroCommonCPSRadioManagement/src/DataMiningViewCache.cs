/*
 * Three ViewCache types show a result given as a fixed list of ids: one for sets, one for
 * configurations and one for radios. Each provider's total is the number of ids. FetchRange takes
 * the slice of the list for the requested range, loads those items from the server and converts
 * each one to its UI model, timing the work into milliseconds. Sets and configurations are loaded
 * with one server call per id, in list order. Radios are loaded in batches of at most 500 ids per
 * call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class SetViewDataMiningCache : ViewCache<Set>
    {
        public SetViewDataMiningCache(List<Guid> resultGuidList)
            : base(new SetViewDataMiningProvider(resultGuidList), null, 500)
        {
        }

        private class SetViewDataMiningProvider : IItemsProvider<Set>
        {
            /// <summary>
            /// The list reference is stored as given, and each call reads it as it is at that
            /// moment.
            /// </summary>
            readonly List<Guid> _resultGuidList;

            public SetViewDataMiningProvider(List<Guid> resultGuidList)
            {
                _resultGuidList = resultGuidList;
            }

            public IList<Set> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                milliseconds = 0;

                watch.Start();

                //find out the guid that if not loaded
                int lastLeftItemCnt = _resultGuidList.Count - startIndex;
                List<Guid> loadGuidList;

                // lastLeftItemCnt is the number of ids from startIndex to the end; when fewer than
                // length remain, only those are taken. Example: 1200 ids, startIndex 1000 and
                // length 500 give 200 ids.
                if (lastLeftItemCnt >= length)
                {
                    loadGuidList = _resultGuidList.GetRange(startIndex, length);
                }
                else
                {
                    loadGuidList = _resultGuidList.GetRange(startIndex, lastLeftItemCnt);
                }

                List<RecordSummary> lstSummaryList = new List<RecordSummary>();
                foreach (var tempGuid in loadGuidList)
                {
                    // Each summary is added as soon as it is returned, so the page keeps the order
                    // of the ids.
                    RecordSummary summary = ServerAccessor.GetInstance(true).GetSetSummary(tempGuid);
                    lstSummaryList.Add(summary);
                }

                //according to the guidList, find the view of a page
                List<Set> returnList = new List<Set>();
                foreach (var item in lstSummaryList)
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
                // The total is fixed by the id list and needs no server call.
                return _resultGuidList.Count;
            }

            public void SetValidator(Set item)
            {
            }
        }
    }

    public class ConfigurationViewDataMiningCache : ViewCache<Configuration>
    {
        public ConfigurationViewDataMiningCache(List<Guid> resultGuidList)
            : base(new ConfigurationViewDataMiningProvider(resultGuidList), null, 500)
        {
        }

        private class ConfigurationViewDataMiningProvider : IItemsProvider<Configuration>
        {
            readonly List<Guid> _resultGuidList;

            public ConfigurationViewDataMiningProvider(List<Guid> resultGuidList)
            {
                _resultGuidList = resultGuidList;
            }

            public IList<Configuration> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                milliseconds = 0;

                watch.Start();

                //find out the guid that if not loaded
                List<ConfigurationViewSummary> lstSummaryList = new List<ConfigurationViewSummary>();
                int lastLeftItemCnt = _resultGuidList.Count - startIndex;
                List<Guid> loadGuidList;
                List<Configuration> resultList = new List<Configuration>();

                // When startIndex is at or past the end of the list, an empty list is returned at
                // once and milliseconds stays 0.
                if (lastLeftItemCnt > 0)
                {
                    if (lastLeftItemCnt >= length)
                    {
                        loadGuidList = _resultGuidList.GetRange(startIndex, length);
                    }
                    else
                    {
                        loadGuidList = _resultGuidList.GetRange(startIndex, lastLeftItemCnt);
                    }

                    foreach (var tempGuid in loadGuidList)
                    {
                        // One server call per id, and results are added in list order.
                        ConfigurationViewSummary summary = ServerAccessor.GetInstance(true).GetConfigurationSummaryById(tempGuid);
                        lstSummaryList.Add(summary);
                    }
                }
                else
                {
                    return resultList;
                }

                //according to the guidList, find the view of a page
                foreach (var item in lstSummaryList)
                {
                    var model = item.ToUiModel();
                    resultList.Add(model);
                }

                watch.Stop();
                milliseconds += (int)watch.ElapsedMilliseconds;

                return resultList;
            }



            public int GetTotalCount()
            {
                return _resultGuidList.Count;
            }

            public void SetValidator(Configuration item)
            {
            }
        }
    }

    public class RadioViewDataMiningCache : ViewCache<RadioBase>
    {
        public RadioViewDataMiningCache(List<Guid> resultGuidList)
            : base(new RadioViewDataMiningProvider(resultGuidList), null, 500)
        { }

        private class RadioViewDataMiningProvider : IItemsProvider<RadioBase>
        {
            readonly List<Guid> _resultGuidList;

            public RadioViewDataMiningProvider(List<Guid> resultGuidList)
            {
                _resultGuidList = resultGuidList;
            }

            public IList<RadioBase> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                milliseconds = 0;

                watch.Start();

                //find out the guid that if not loaded
                int lastLeftItemCnt = _resultGuidList.Count - startIndex;
                List<Guid> loadGuidList = null;

                // The slice is clipped as in the configuration provider; past the end, an empty
                // list is returned and milliseconds stays 0.
                if (lastLeftItemCnt > 0)
                {
                    if (lastLeftItemCnt >= length)
                    {
                        loadGuidList = _resultGuidList.GetRange(startIndex, length);
                    }
                    else
                    {
                        loadGuidList = _resultGuidList.GetRange(startIndex, lastLeftItemCnt);
                    }
                }
                else
                {
                    return new List<RadioBase>();
                }

                List<RadioBase> resultList = new List<RadioBase>();

                // list RSD by RSDIds bug, 400W will cause query too large exception
                while (loadGuidList.Count > 500)
                {
                    // Each pass sends the first 500 ids and keeps the rest. Example: 1200 ids give
                    // calls of 500 and 500, then 200 after the loop; a list of exactly 500 ids
                    // skips the loop and goes in one call.
                    int beforeCount = loadGuidList.Count;
                    var loadList = loadGuidList.GetRange(0, 500);
                    var radioSummaryList = ServerAccessor.GetInstance(true).ListRadioSummaryByIds(loadList);
                    foreach (var item in radioSummaryList)
                    {
                        var model = item.ToUiModel(true, false);
                        resultList.Add(model);
                    }

                    // beforeCount - 500 is the number of ids left after the block just sent.
                    loadGuidList = loadGuidList.GetRange(500, beforeCount - 500);
                }

                //according to the guidList, find the view of a page
                var radioSummaryListReload = ServerAccessor.GetInstance(true).ListRadioSummaryByIds(loadGuidList);
                // These results come from the last call, which carries the remaining ids, 500 or
                // fewer.
                foreach (var item in radioSummaryListReload)
                {
                    var model = item.ToUiModel(true, false);
                    resultList.Add(model);
                }

                watch.Stop();
                milliseconds += (int)watch.ElapsedMilliseconds;

                return resultList;
            }

            public int GetTotalCount()
            {
                return _resultGuidList.Count;
            }

            public void SetValidator(RadioBase item)
            {

            }
        }
    }
}
