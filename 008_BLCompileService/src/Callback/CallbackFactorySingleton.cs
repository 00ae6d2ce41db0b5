/*
 * Caches one CallbackFactory per product family for the whole process, creating it on first
 * request. A single static lock guards both lookup and creation. The CPVersion given on the first
 * request for a family is the one stored in that factory; later requests for the same family get
 * the cached factory whatever version they pass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BL.Compile.Definitions.RFHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Service.Interface.Callback;

namespace BL.Compile.Service.Callback
{
    sealed class CallbackFactorySingleton
    {
        static readonly object myLock;
        internal static CallbackFactorySingleton Instance { get; }
        private readonly Dictionary<ProductFamily, CallbackFactory> _callbackFactoryByPAC = new Dictionary<ProductFamily, CallbackFactory>();

        private CallbackFactorySingleton() { }
        /// <summary>
        /// The static constructor sets up the lock and the instance before any member is used.
        /// </summary>
        static CallbackFactorySingleton()
        {
            myLock = new object();
            Instance = new CallbackFactorySingleton();
        }

        internal ICallbackFactory GetCallbackFacotry(ProductFamily productFamily, string CPVersion)
        {
            ICallbackFactory ret = null;

            // Every lookup is taken under the lock, since Dictionary reads are not safe during a write;
            // the lock also stops two threads from building the same family.
            lock (myLock)
            {
                if (!_callbackFactoryByPAC.Keys.Contains(productFamily))
                {
                    ret = AddCallbackFactory(productFamily, CPVersion);
                }
                else
                {
                    // On a cache hit the CPVersion argument is ignored.
                    ret = _callbackFactoryByPAC[productFamily];
                }
            }
            return ret;
        }

        private CallbackFactory AddCallbackFactory(ProductFamily productFamily, string CPVersion)
        {
            // The factory, including its assembly scan, is built while the lock is held, so
            // lookups for every other family wait until it finishes.
            _callbackFactoryByPAC[productFamily] = new CallbackFactory(productFamily, CPVersion);
            return _callbackFactoryByPAC[productFamily];
        }
    }
}
