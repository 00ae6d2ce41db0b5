using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// This is a cache for dynamic normal ref. 
    /// Its content will be refreshed after all of the belows happened:
    ///         (a). Reading all sets from server
    ///         (b). Making some modification for sets
    ///         (c). Any change that happened on server sets will refresh cache
    /// The first one: is straight forward, we can refresh cache after reading
    /// The second one: undo redo scenario is over complex. To simply the work. we leave the cache
    /// valid for seven change sets because basic functionality free to use the cache, resources development
    /// aware calling clearCache after set modification.
    /// The third one: is existed because other site may modified some sets,
    /// This is the case: select a value from a ref field (cached), from other geo site add delete some corresponding
    /// sets,
    /// </summary>
    internal static class DynamicNormalRefFieldCache
    {
        /// <summary>
        /// Counts changeset entries, not names. A prune runs only once more than this many
        /// changesets are cached.
        /// </summary>
        const int CacheMaxItems = 821;//821 is a random prime number
        /// <summary>
        /// Width of the window a prune keeps. With changeset 100, keys 93 to 100 survive and every
        /// other key is dropped.
        /// </summary>
        const int SurviedChangesetCount = 7;
        static readonly ConcurrentDictionary<int, ConcurrentDictionary<string, List<ListFieldItem>>>
            _availableItemsCache;
        static DynamicNormalRefFieldCache()
        {
            _availableItemsCache = new ConcurrentDictionary<int, ConcurrentDictionary<string, List<ListFieldItem>>>();

            // The subscription is made once per process. The cleaner's changeset becomes the upper
            // end of the kept window.
            MemoryCleaner.ClearCache += ClearCacheHandler;
        }

        public static List<ListFieldItem> CreateListOfAvaiableItems(int documentChangeset, string name,
            Func<List<ListFieldItem>> getAvaiableItems)
        {
            int changeset = documentChangeset;

            // The prune runs before the lookup. The current changeset lies inside its own window,
            // so the entry added below is not removed by this call.
            ClearAvailableItemsCache(changeset);
            ConcurrentDictionary<string, List<ListFieldItem>> avaiableItemsDict;
            if (!_availableItemsCache.TryGetValue(changeset, out avaiableItemsDict))
            {
                avaiableItemsDict = new ConcurrentDictionary<string, List<ListFieldItem>>();
                _availableItemsCache.TryAdd(changeset, avaiableItemsDict);
            }

            List<ListFieldItem> itemList;
            if (!avaiableItemsDict.TryGetValue(name, out itemList))
            {
                // A null factory stores null under this name. Later calls for the same changeset
                // and name then return null without asking again.
                itemList = getAvaiableItems == null ? null : getAvaiableItems();

                avaiableItemsDict.TryAdd(name, itemList);
            }

            return itemList;
        }

        public static void ClearAvailableItemsCache(int documentChangeset)
        {
            if (_availableItemsCache.Count>CacheMaxItems)
            {
                ClearCacheHandler(null, new MemoryCleanerEventArgs(){DocumentChangeset = documentChangeset});
            }
        }

        
        private static void ClearCacheHandler(object sender, MemoryCleanerEventArgs e)
        {
            lock (_availableItemsCache)
            {
                var maxChangeset = e.DocumentChangeset;
                // Keys newer than the given changeset fall outside the window and are removed as
                // well.
                var minChangeset = maxChangeset - SurviedChangesetCount;

                // Keys is a snapshot copy, so TryRemove inside the loop does not disturb this
                // query.
                var deleteCandidates = from k in _availableItemsCache.Keys
                    where k < minChangeset || k > maxChangeset
                    select k;
                foreach (var key in deleteCandidates)
                {
                    ConcurrentDictionary<string, List<ListFieldItem>> items;
                    if (_availableItemsCache.TryRemove(key, out items))
                    {
                        foreach (var val in items.Values)
                        {
                            for (int i = 0; i < val.Count; i++)
                            {
                                var item = val[i];
                                item = null;
                            }
                        }
                    }
                }
            }
        }
    }
}
