/*
 * Supplies a paged, filtered view cache of teleport sets drawn from the server for a list of set
 * types. The nested provider asks the server for per-type counts and splits each requested window
 * into per-type slices. It turns every fetched record into a UI set built for teleport mode,
 * loading preload field values with the records when the type has a preload list. The filter and
 * the constructor work as a pair around one set id: the constructor adds that set directly, and
 * the filter reports that set as filtered out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// A view cache used for teleport sets
    /// </summary>
    class TopSetViewCache : ViewCache<Pritatro.CommonCPS.RadioManagement.UIModels.Set>
    {
        /// <summary>
        /// Provider class
        /// </summary>
        class SetViewProvider : IItemsProvider<Pritatro.CommonCPS.RadioManagement.UIModels.Set>
        {
            private readonly List<string> setTypeList;
            public SetViewProvider(List<string> setTypeList)
            {
                this.setTypeList = setTypeList;
            }

            /// <summary>
            /// The types in setTypeList are paged as one list in order, so startIndex and length
            /// apply to the summed records and a page holds at most length items in total.
            /// </summary>
            public IList<Pritatro.CommonCPS.RadioManagement.UIModels.Set> FetchRange(int startIndex, int length, out int milliseconds)
            {
                var sw = new Stopwatch();
                milliseconds = 0;
                sw.Start();

                List<Pritatro.CommonCPS.RadioManagement.UIModels.Set> rlt = new List<Pritatro.CommonCPS.RadioManagement.UIModels.Set>();
                // Counts are requested again on every fetch, so each page is split using the
                // server's current totals per type.
                IDictionary<string, int> setCount = ServerAccessor.GetInstance().GetSetCount(this.setTypeList);
                foreach (var page in BrowseSetViewCache.PageByType(setTypeList, setCount, startIndex, length))
                {
                    string type = page.Item1;
                    int typeStart = page.Item2;
                    int typeLength = page.Item3;
                    List<KeyValuePair<string, bool>> pas = PreloadFieldsHandler.GetPreloadFields(type);
                    // A null preload list means the type has no preload fields, so only summaries
                    // are fetched. Otherwise the records come back with the listed fields, and
                    // those Field objects are handed to InitSet.
                    if (null == pas)
                    {
                        IList<RecordSummary> records = ServerAccessor.GetInstance().GetSetSummaries(null, new List<string>() { type }, typeStart, typeLength);
                        foreach (RecordSummary record in records)
                        {
                            Pritatro.CommonCPS.RadioManagement.UIModels.Set uiset = InitSet(record);
                            rlt.Add(uiset);
                        }
                    }
                    else
                    {
                        // ListDBRecordFields takes a type-to-fields map; here it holds only the
                        // one type of this slice.
                        List<KeyValuePair<string, List<KeyValuePair<string, bool>>>> typeMap = new List<KeyValuePair<string, List<KeyValuePair<string, bool>>>> { new KeyValuePair<string, List<KeyValuePair<string, bool>>>(type, pas) };
                        List<KeyValuePair<RecordSummary, List<Field>>> set = ServerAccessor.GetInstance().ListDBRecordFields(null, typeMap, typeStart, typeLength);
                        foreach (KeyValuePair<RecordSummary, List<Field>> item in set)
                        {
                            Pritatro.CommonCPS.RadioManagement.UIModels.Set uiset = InitSet(item.Key, item.Value);
                            rlt.Add(uiset);
                        }
                    }
                }

                sw.Stop();
                // The elapsed time covers the count query as well as all per-type fetches.
                milliseconds += (int)sw.ElapsedMilliseconds;

                return rlt;
            }

            public int GetTotalCount()
            {
                // Sums the per-type counts, e.g. {A: 3, B: 5} gives 8; these are the same counts
                // FetchRange splits its window over.
                int toalCount = 0;
                IDictionary<string, int> setCount = ServerAccessor.GetInstance().GetSetCount(this.setTypeList);
                foreach (KeyValuePair<string, int> singleSetCount in setCount)
                {
                    toalCount += singleSetCount.Value;
                }

                return toalCount;
            }

            public void SetValidator(Pritatro.CommonCPS.RadioManagement.UIModels.Set item)
            {
            }

            #region Helpers
            internal static Pritatro.CommonCPS.RadioManagement.UIModels.Set InitSet(RecordSummary item, List<Field> preloadFieldList = null)
            {
                // Builds the teleport set first, then its preload fields from preloadFieldList
                // when given, or from null when the record came without fields.
                Pritatro.CommonCPS.RadioManagement.UIModels.Set uiSet = ConfigEditorUtility.ToUiModel(item);
                ConfigModelBuilder.InitTelePortSetBuilder(uiSet);
                ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(uiSet, uiSet.ID.Value, uiSet.SetType, preloadFieldList);

                return uiSet;
            }
            #endregion
        }



        class Filter : IFilter<Set>
        {
            private readonly Guid? _setGuid;

            /// <summary>
            /// Initialize an instance of the <c>Filter</c> class.
            /// </summary>
            public Filter(Guid? setGuid)
            {
                _setGuid = setGuid;
            }

            public bool IsFilterOut(Set item)
            {
                // With no preload id, nothing is filtered out.
                if (!this._setGuid.HasValue)
                {
                    return false;
                }

                // Only the set whose ID equals the preloaded id is filtered out; the constructor
                // adds that set itself.
                return this._setGuid.Value == item.ID.Value;
            }
        }

        /// <summary>
        /// Initialize an instance of the <c>TopSetViewCache</c> class.
        /// </summary>
        /// <param name="setTypeList">The list of set type.</param>
        /// <param name="preLoadSetId">The set id need to be pre-load, it always consists of added set.</param>
        public TopSetViewCache(List<string> setTypeList, Guid? preLoadSetId)
            : base(new SetViewProvider(setTypeList), new Filter(preLoadSetId), initialPageSize: 500)
        {
            // The preloaded set is fetched by id and added ahead of paging. If the server has no
            // summary for it, nothing is added and no error is raised.
            if (preLoadSetId != null)
            {
                RecordSummary setSummary = ServerAccessor.GetInstance().GetSetSummary(preLoadSetId.Value);
                if (null != setSummary)
                {
                    Pritatro.CommonCPS.RadioManagement.UIModels.Set set = SetViewProvider.InitSet(setSummary);
                    Add(set, false);
                }
            }
        }
    }
}
