using System.Collections.Generic;

using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace BL.DBUpgrade
{
    public static class DBUpgradeFactory
    {
        /// <summary>
        /// Plain Dictionary: it is read and written only under the lock, since a read that
        /// overlaps an Add from another thread is not safe.
        /// </summary>
        static readonly Dictionary<PACType, DBUpgrade> instancesCache = new Dictionary<PACType, DBUpgrade>();
        static readonly object sync = new object();

        public static DBUpgrade Instance(PACType pacType)
        {
            // Each PACType gets at most one instance.
            lock (sync)
            {
                if (!instancesCache.ContainsKey(pacType))
                {
                    instancesCache.Add(pacType, new DBUpgrade(pacType));
                }
                return instancesCache[pacType];
            }
        }
    }
}
