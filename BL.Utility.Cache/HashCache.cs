using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace BL.Utility.Cache
{
    /// <summary>
    /// Process-wide store of named string sets (list keys of model types, channel types, call
    /// types), built once and then read by key.
    /// </summary>
    public static class HashCache
    {
        private static readonly ConcurrentDictionary<string, HashSet<string>> _sets = new ConcurrentDictionary<string, HashSet<string>>();

        /// <summary>
        /// Returns the set stored under the key; a key never initialized throws KeyNotFoundException.
        /// </summary>
        public static HashSet<string> GetHashSet(string key)
        {
            return _sets[key];
        }

        public static bool TryGetHashSet(string key, out HashSet<string> hashSet)
        {
            return _sets.TryGetValue(key, out hashSet);
        }

        /// <summary>
        /// Stores a set of the items under the key and returns the stored set; when another caller
        /// stored one first, that one is returned.
        /// </summary>
        public static HashSet<string> InitializeItemsAndGetHashSet(string key, IEnumerable<string> items)
        {
            return _sets.GetOrAdd(key, new HashSet<string>(items));
        }

        /// <summary>
        /// Stores one set per entry (key and its items).
        /// </summary>
        public static void InitializeBatchOfItems(IDictionary<string, IEnumerable<string>> batch)
        {
            foreach (var entry in batch)
            {
                InitializeItemsAndGetHashSet(entry.Key, entry.Value);
            }
        }

        /// <summary>
        /// Stores under the key the union of the sets already stored under the given keys and
        /// returns it.
        /// </summary>
        public static HashSet<string> UnionItemsAndGetHashSet(string key, IEnumerable<string> keysToUnite)
        {
            return InitializeItemsAndGetHashSet(key, keysToUnite.SelectMany(GetHashSet));
        }
    }
}
