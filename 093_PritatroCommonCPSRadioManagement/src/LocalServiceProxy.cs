/*
 * Keeps one lazily created proxy whose LocalService is picked from RuntimeInfo.PACIdentifier when
 * the proxy is built and again on each UpdateLocalService call.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The Proxy of local service
    /// </summary>
    public class LocalServiceProxy
    {
        private static LocalServiceProxy instance = null;

        /// <summary>
        /// The local service component
        /// </summary>
        public ILocalService LocalService { get; private set; }

        private LocalServiceProxy()
        {
            UpdateLocalService();
        }

        public static LocalServiceProxy GetInstance()
        {
            // Built on the first call; later calls return that same object.
            if (instance == null)
            {
                instance = new LocalServiceProxy();
            }

            return instance;
        }

        /// <summary>
        /// Replaces LocalService in place; callers holding the old service reference keep it.
        /// </summary>
        public void UpdateLocalService()
        {
            switch (RuntimeInfo.PACIdentifier)
            {   
                case PACIdentifier.PCR:
                    LocalService = new PcrLocalService();
                    break;               
                default:
                    // Any identifier but PCR throws here, so GetInstance fails too when first
                    // called.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
