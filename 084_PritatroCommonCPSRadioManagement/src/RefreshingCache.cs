/*
 * Holds two per-refresh memo tables keyed by IRecord: one for record-availability results and one
 * for set value strings. Every read, write and reset goes through one lock, so callers on
 * different threads see whole entries. Activate and DeActivate both empty the tables, so nothing
 * cached in one refresh carries into the next.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Caches record validation results and set value strings while refreshing.
    /// </summary>
    public static class RefreshingCache
    {
        internal static void Activate()
        {
            lock (lockerOfRefreshingCache)
            {
                cacheOfValidateAvailableRecord.Clear();
                cacheOfSetValueStr.Clear();
            }
        }

        internal static void DeActivate()
        {
            lock (lockerOfRefreshingCache)
            {
                cacheOfValidateAvailableRecord.Clear();
                cacheOfSetValueStr.Clear();
            }
        }

        internal static bool TryGetCacheOfValidateAvailableRecord(IRecord record, out bool result)
        {
            lock (lockerOfRefreshingCache)
            {
                // A miss returns false with result set to false, so callers must check the return
                // value to tell a cached false from no entry.
                if (cacheOfValidateAvailableRecord.ContainsKey(record))
                {
                    result = cacheOfValidateAvailableRecord[record];
                    return true;
                }

                result = false;
                return false;
            }
        }

        internal static void CacheTheValidateAvailableRecord(IRecord record, bool value)
        {
            lock (lockerOfRefreshingCache)
            {
                // The indexer adds or overwrites, so caching the same record twice keeps only the
                // latest value.
                cacheOfValidateAvailableRecord[record] = value;
            }
        }

        internal static bool TryGetCacheOfSetValueStr(IRecord record, out string result)
        {
            lock (lockerOfRefreshingCache)
            {
                if (cacheOfSetValueStr.ContainsKey(record))
                {
                    result = cacheOfSetValueStr[record];
                    return true;
                }

                // A miss gives string.Empty, which cannot be told apart from a cached empty string
                // without the return value.
                result = string.Empty;
                return false;
            }
        }

        internal static void CacheTheSetValueStr(IRecord record, string value)
        {
            lock (lockerOfRefreshingCache)
            {
                cacheOfSetValueStr[record] = value;
            }
        }

        private static readonly object lockerOfRefreshingCache = new object();
        private static readonly Dictionary<IRecord, bool> cacheOfValidateAvailableRecord = new Dictionary<IRecord, bool>();
        private static readonly Dictionary<IRecord, string> cacheOfSetValueStr = new Dictionary<IRecord, string>();
        private static readonly object mylock = new object();
    }
}
