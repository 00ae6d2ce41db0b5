/*
 * Browses sets of several set types as one continuous list, with an optional parent, an optional
 * builder for each Set and a filter. When the cache asks SetViewProvider for a range, FetchRange
 * gets the count of each type and lets PageByType split the combined range into a start and a
 * length for each type. It then queries each type on its own, either as summaries or with preload
 * fields. GetTotalCount sums the same counts, so the combined index space follows the order of
 * setTypeList. The nested Filter drops sets whose ID is in an exclusion list or that the optional
 * predicate rejects.
 */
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
    internal class BrowseSetViewCache : ViewCache<Set>
    {
        /// <summary>
        /// A Filter is always built, even when both filter arguments are null; then neither of its
        /// checks rejects anything.
        /// </summary>
        public BrowseSetViewCache(List<string> setTypeList, 
            Func<RecordSummary, Set> setBuilder, Guid? parentId = null, 
            IList<Guid> filterOutSetList = null, Func<Set, bool> setFilter = null)
            : base(new SetViewProvider(setTypeList, setBuilder, parentId), 
                  new Filter(filterOutSetList, setFilter), 500)
        {
        }

        /// <summary>
        /// Pages the set types as one list in order: gives each type with its start and length
        /// inside the range of length items from startIndex, skipping the types before it.
        /// </summary>
        internal static IEnumerable<Tuple<string, int, int>> PageByType(IEnumerable<string> setTypes,
            IDictionary<string, int> counts, int startIndex, int length)
        {
            // offset is how much is still to skip, measured from the first item of the current
            // type; remaining is how many items are still wanted.
            int offset = startIndex;
            int remaining = length;
            foreach (var setType in setTypes)
            {
                if (remaining <= 0)
                {
                    yield break;
                }
                int typeCount;
                // A type missing from counts leaves typeCount at 0, so it is skipped without using
                // up any of the range.
                counts.TryGetValue(setType, out typeCount);
                // Example: counts A=3, B=5, C=4, startIndex 4, length 6. A is skipped and offset
                // becomes 1; B yields (B, 1, 4); C yields (C, 0, 2), remaining reaches 0 and the
                // next pass stops.
                if (offset >= typeCount)
                {
                    offset -= typeCount;
                    continue;
                }
                int typeLength = Math.Min(remaining, typeCount - offset);
                yield return Tuple.Create(setType, offset, typeLength);
                // Only the first type that is reached can start partway through; each type after
                // it starts at its first item.
                offset = 0;
                remaining -= typeLength;
            }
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
                foreach (var page in PageByType(setTypeList, GetSetCounts(), startIndex, length))
                {
                    // Item1 is the type name, Item2 the start within that type and Item3 how many
                    // items to read from it.
                    string item = page.Item1;
                    int typeStart = page.Item2;
                    int typeLength = page.Item3;
                    List<KeyValuePair<string, bool>> preloadFieldList = PreloadFieldsHandler.GetPreloadFields(item);
                    // Both a null and an empty field list take the summary path.
                    if (preloadFieldList == null || !preloadFieldList.Any())
                    {
                        var summaryList = ServerAccessor.GetInstance(true).GetSetSummaries(parentId,
                            new List<string>() { item }, typeStart, typeLength);
                        foreach (var i in summaryList)
                        {
                            // With no builder, the summary's own ToUiModel conversion is used.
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
                            // A builder may already have attached a preload fields builder, which
                            // is then kept; the record's field values are attached only when none
                            // is set.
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
                // The counts are fetched from the server again on each call and are not kept, so
                // the total and each page use the counts current at that call.
                foreach (var item in GetSetCounts())
                {
                    countValue += item.Value;
                }
                return countValue;
            }

            /// <summary>
            /// The count of each set type. Without a parent the count covers all sets of these
            /// types; with one it is restricted to that parent.
            /// </summary>
            private IDictionary<string, int> GetSetCounts()
            {
                if (parentId == null)
                {
                    return ServerAccessor.GetInstance(true).GetSetCount(setTypeList);
                }
                return ServerAccessor.GetInstance(true).GetSetCount(setTypeList, (Guid)parentId);
            }

            public void SetValidator(Set item)
            {
            }
        }

        /// <summary>
        /// IsFilterOut is true when either check rejects the item; a null list or a null predicate
        /// turns its own check off.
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
                return SetInFilterOutList(filterOutSetList, item) || SetIsInvalidType(filterTypeHandler, item);
            }

            private bool SetIsInvalidType(Func<Set, bool> validTypeHandler, Set item)
            {
                if (validTypeHandler == null)
                {
                    return false;
                }
                // The predicate names the sets to keep, so its result is negated: false from it
                // means the set is filtered out.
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
                    // item.ID is a nullable Guid, so a set without an ID never matches an entry in
                    // the list.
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
