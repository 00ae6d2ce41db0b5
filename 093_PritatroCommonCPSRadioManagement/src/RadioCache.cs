/*
 * Keeps one process-wide map from device id to Radio, reached through the Instance singleton that
 * the static constructor builds. Every member locks the dictionary itself. Lookups return null on
 * a miss, and Add replaces any radio already stored for the same id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioCache
    {
        private readonly Dictionary<Guid, Radio> _radioCache = new Dictionary<Guid,Radio>();

        private RadioCache()
        {
        }

        static RadioCache()
        {
            Instance = new RadioCache();
        }

        public static RadioCache Instance { get; }

        public Radio GetCachedRadio(Guid deviceId)
        {
            lock (_radioCache)
            {
                if (!_radioCache.ContainsKey(deviceId))
                {
                    return null;
                }

                return _radioCache[deviceId];
            }
        }

        public void Add(Guid deviceId, Radio radio)
        {
            lock (_radioCache)
            {
                if (_radioCache.ContainsKey(deviceId))
                {
                    _radioCache[deviceId] = radio;
                    return;
                }

                _radioCache.Add(deviceId, radio);
            }
        }

        public void Clear()
        {
            lock (_radioCache)
            {
                _radioCache.Clear();
            }
        }
        /// <summary>
        /// The copy is taken under the lock, so callers can enumerate it while other threads add or
        /// clear.
        /// </summary>
        public List<Radio> GetRadioList()
        {
            lock (_radioCache)
            {
                return _radioCache.Values.ToList();
            }
        }
    }
}
