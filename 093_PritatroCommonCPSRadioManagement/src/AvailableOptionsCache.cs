/*
 * Keeps one process-wide map from a condition string to an OptionsCollection, reached through the
 * Instance singleton that the static constructor builds. Every read, add and clear locks the
 * dictionary itself, so threads never touch it while another thread is changing it.
 * GetCachedOptions returns null on a miss, and Add replaces any entry already stored under the
 * same condition.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class AvailableOptionsCache
    {
        /// <summary>
        /// Also serves as the lock object for every member, so all access to the map is serialized.
        /// </summary>
        private readonly Dictionary<string, OptionsCollection> _optionsCache = new Dictionary<string, OptionsCollection>();

        private AvailableOptionsCache()
        {
        }

        static AvailableOptionsCache()
        {
            Instance = new AvailableOptionsCache();
        }

        public static AvailableOptionsCache Instance { get; }

        public OptionsCollection GetCachedOptions(string condition)
        {
            lock (_optionsCache)
            {
                // A miss yields null rather than throwing, so callers must check for null before
                // using the result.
                if (!_optionsCache.ContainsKey(condition))
                {
                    return null;
                }

                return _optionsCache[condition];
            }
        }

        public void Add(string condition, OptionsCollection options)
        {
            lock (_optionsCache)
            {
                if (_optionsCache.ContainsKey(condition))
                {
                    _optionsCache[condition] = options;
                    return;
                }

                _optionsCache.Add(condition, options);
            }
        }

        public void Clear()
        {
            lock (_optionsCache)
            {
                _optionsCache.Clear();
            }
        }
    }
}
