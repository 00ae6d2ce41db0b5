using System.Collections.Generic;

using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace BL.DBUpgrade
{
    public static class DBUpgradeFactory
    {
        /// <summary>
        /// Plain Dictionary: reads happen outside the lock, so a read that overlaps an Add from
        /// another thread is not protected.
        /// </summary>
        static readonly Dictionary<PACType, DBUpgrade> instancesCache = new Dictionary<PACType, DBUpgrade>();
        static readonly object sync = new object();

        public static DBUpgrade Instance(PACType pacType)
        {
            // Double-checked so the lock is taken only while an entry is missing, and each PACType
            // gets at most one instance.
            if (!instancesCache.ContainsKey(pacType))
            {
                lock (sync)
                {
                    if (!instancesCache.ContainsKey(pacType))
                    {
                        instancesCache.Add(pacType, new DBUpgrade(pacType));
                    }
                }
            }
            return instancesCache[pacType];
        }
    }
}
