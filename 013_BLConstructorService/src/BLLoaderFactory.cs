/*
 * Hands out business-layer loaders through one shared factory instance. It caches one loader per
 * PAC type in a static concurrent dictionary, while test loaders are built fresh on each call.
 */
using System.Collections.Concurrent;

using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Service
{
    public class BLLoaderFactory : IBLLoaderFactory
    {
        private static readonly ConcurrentDictionary<PACType, IBLLoader> BlLoaders;


        private BLLoaderFactory()
        {
        }

        static BLLoaderFactory()
        {
            Instance = new BLLoaderFactory();
            BlLoaders = new ConcurrentDictionary<PACType, IBLLoader>();
        }

        public static IBLLoaderFactory Instance
        {
            get;
        }

        public IBLLoader GetBlLoader(PACType curPac)
        {
            IBLLoader result;
            // On a miss a new loader is built and offered to the cache, and TryAdd keeps any entry
            // another thread added first.
            if (!BlLoaders.TryGetValue(curPac, out result))
            {
                result = new BLLoader(curPac);
                BlLoaders.TryAdd(curPac, result);
            }
            return result;
        }

        public IBLLoaderForTest LoaderForTestInstance(PACType curPac)
        {
            return new BLLoaderForTest(curPac);
        }
    }
}
