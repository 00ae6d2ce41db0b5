using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Paged view of sets across several set types, with an optional exclusion list and type
    /// predicate.
    /// </summary>
    internal class BrowseSetViewCache : ViewCache<Set>
    {
        public BrowseSetViewCache(List<string> setTypeList, 
            Func<RecordSummary, Set> setBuilder, Guid? parentId = null, 
            IList<Guid> filterOutSetList = null, Func<Set, bool> setFilter = null)
            : base(new SetViewProvider(setTypeList, setBuilder, parentId), 
                  new Filter(filterOutSetList, setFilter), 500)
        {
        }

        internal class SetViewProvider : IItemsProvider<Set>
        {
            private readonly List<string> setTypeList;
            private readonly Guid? parentId;
            private readonly Func<RecordSummary, Set> setBuilder;

            public SetViewProvider(List<string> setTypeList, Func<RecordSummary, Set> setBuilder, Guid? parentId)
            {
                this.setTypeList = setTypeList;
                this.parentId = parentId;
                this.setBuilder = setBuilder;
            }

            public IList<Set> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                milliseconds = 0;
                watch.Start();

                var returnList = new List<Set>();
                // Each set type covers its own slice of the combined index range, in list order.
                int offset = startIndex;
                int remaining = length;
                foreach (var item in setTypeList)
                {
                    if (remaining <= 0)
                    {
                        break;
                    }
                    int typeCount = GetTypeCount(item);
                    if (offset >= typeCount)
                    {
                        offset -= typeCount;
                        continue;
                    }
                    int typeStart = offset;
                    int typeLength = Math.Min(remaining, typeCount - offset);
                    offset = 0;
                    remaining -= typeLength;
                    List<KeyValuePair<string, bool>> preloadFieldList = PreloadFieldsHandler.GetPreloadFields(item);
                    // Here a null or empty preload list both fall back to plain summaries.
                    if (preloadFieldList == null || !preloadFieldList.Any())
                    {
                        var summaryList = ServerAccessor.GetInstance(true).GetSetSummaries(parentId,
                            new List<string>() { item }, typeStart, typeLength);
                        foreach (var i in summaryList)
                        {
                            // A caller-supplied builder takes precedence over the default
                            // conversion.
                            var model = setBuilder != null ? setBuilder(i) : i.ToUiModel();
                            returnList.Add(model);
                        }
                    }
                    else
                    {
                        var preloadFieldName = new List<KeyValuePair<string, List<KeyValuePair<string, bool>>>>() { new KeyValuePair<string, List<KeyValuePair<string, bool>>>(item, preloadFieldList) };
                        var dbRecordList = ServerAccessor.GetInstance(true).ListDBRecordFields(parentId, preloadFieldName, typeStart, typeLength);
                        foreach (var i in dbRecordList)
                        {
                            Set model = setBuilder != null ? setBuilder(i.Key) : i.Key.ToUiModel();
                            // Preload fields are attached only when the builder has not already
                            // done so, avoiding a second initialisation.
                            if (!model.IsSetPreloadFieldsBuilder)
                            {
                                ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(model,
                                    model.ID.Value, model.SetType, i.Value);
                            }
                            returnList.Add(model);
                        }
                    }
                }
                watch.Stop();
                milliseconds += (int)watch.ElapsedMilliseconds;
                return returnList;
            }

            public int GetTotalCount()
            {
                int countValue = 0;
                IDictionary<string, int> countResult = null;
                // Without a parent the count covers all sets of these types; with one it is
                // restricted to that parent.
                if (parentId == null)
                {
                    countResult = ServerAccessor.GetInstance(true).GetSetCount(setTypeList);
                }
                else
                {
                    countResult = ServerAccessor.GetInstance(true).GetSetCount(setTypeList, (Guid)parentId);
                }
                foreach (var item in countResult)
                {
                    countValue += item.Value;
                }
                return countValue;
            }

            private int GetTypeCount(string setType)
            {
                var typeList = new List<string>() { setType };
                IDictionary<string, int> countResult = parentId == null
                    ? ServerAccessor.GetInstance(true).GetSetCount(typeList)
                    : ServerAccessor.GetInstance(true).GetSetCount(typeList, (Guid)parentId);
                return countResult.Sum(c => c.Value);
            }

            public void SetValidator(Set item)
            {
            }
        }

        /// <summary>
        /// Hides a set if its ID is in the exclusion list or the type predicate rejects it.
        /// </summary>
        private class Filter : IFilter<Set>
        {
            private readonly Func<Set, bool> filterTypeHandler;
            private IList<Guid> filterOutSetList { get; set; }

            public Filter(IList<Guid> filterOutSetList, Func<Set, bool> filterFun = null)
            {
                this.filterOutSetList = filterOutSetList;
                this.filterTypeHandler = filterFun;
            }

            public bool IsFilterOut(Set item)
            {
                // A null list or a null predicate never hides anything on its own.
                return SetInFilterOutList(filterOutSetList, item) || SetIsInvalidType(filterTypeHandler, item);
            }

            private bool SetIsInvalidType(Func<Set, bool> validTypeHandler, Set item)
            {
                if (validTypeHandler == null)
                {
                    return false;
                }
                // The predicate returns true for sets to keep, so its result is inverted here.
                return !validTypeHandler(item);
            }

            private bool SetInFilterOutList(IList<Guid> filterLst, Set item)
            {
                if (filterLst == null)
                {
                    return false;
                }
                foreach (var id in filterLst)
                {
                    if (id == item.ID)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
