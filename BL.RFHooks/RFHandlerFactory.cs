using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BL.Core.ConstraintsBuilder;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.RFHooks
{
    /// <summary>
    /// The program's RF handler factory: hands out the repository and const managers registered
    /// for each PAC type (a product line's metadata) and the common ones, and each PAC type's
    /// plug-in handlers (IRFHandler) by their Name. On first use it becomes
    /// the source from which ConstraintMapManager reads the constraint assemblies, unless one was
    /// set there already.
    /// </summary>
    public class RFHandlerFactory : IRFHandlerFactory
    {
        private static readonly RFHandlerFactory instance = new RFHandlerFactory();

        private readonly ConcurrentDictionary<PACType, RepositoryManager> repositoryManagers = new ConcurrentDictionary<PACType, RepositoryManager>();
        private readonly ConcurrentDictionary<PACType, ConstManager> constManagers = new ConcurrentDictionary<PACType, ConstManager>();
        private readonly ConcurrentDictionary<KeyValuePair<PACType, string>, IRFHandler> handlers = new ConcurrentDictionary<KeyValuePair<PACType, string>, IRFHandler>();
        private RepositoryManager commonRepositoryManager;
        private ConstManager commonConstManager;

        static RFHandlerFactory()
        {
            if (ConstraintMapManager.Instance.RFHandlerFactory == null)
            {
                ConstraintMapManager.Instance.RFHandlerFactory = instance;
            }
        }

        private RFHandlerFactory()
        {
        }

        public static RFHandlerFactory Instance()
        {
            return instance;
        }

        /// <summary>
        /// Registers (or replaces) the managers of a PAC type's metadata.
        /// </summary>
        public void Register(PACType pacType, RepositoryManager repositoryManager, ConstManager constManager)
        {
            repositoryManagers[pacType] = repositoryManager;
            constManagers[pacType] = constManager;
        }

        /// <summary>
        /// Registers (or replaces) the managers of the metadata that every PAC type shares.
        /// </summary>
        public void RegisterCommon(RepositoryManager repositoryManager, ConstManager constManager)
        {
            commonRepositoryManager = repositoryManager;
            commonConstManager = constManager;
        }

        /// <summary>
        /// Registers (or replaces) a PAC type's plug-in handler under its Name.
        /// </summary>
        public void Register(PACType pacType, IRFHandler handler)
        {
            handlers[new KeyValuePair<PACType, string>(pacType, handler.Name)] = handler;
        }

        public IRFHandler GetHandler(PACType pacType, string name)
        {
            if (!handlers.TryGetValue(new KeyValuePair<PACType, string>(pacType, name), out IRFHandler handler))
            {
                throw new InvalidOperationException("No " + name + " handler is registered for " + pacType);
            }

            return handler;
        }

        public CMDBLLLogicManager GetCMDBLLLogicManager(PACType pacType)
        {
            return (CMDBLLLogicManager)GetHandler(pacType, "CMDBLLLogicManager");
        }

        public IRFHandler Get_RadioDataOperation_SyncMapHandler(PACType pacType)
        {
            return GetHandler(pacType, "SyncMapHandler");
        }

        public RepositoryManager GetRepositoryManager(PACType pacType)
        {
            if (!repositoryManagers.TryGetValue(pacType, out RepositoryManager repositoryManager))
            {
                throw new InvalidOperationException("No repository manager is registered for " + pacType);
            }

            return repositoryManager;
        }

        public RepositoryManager GetCommonRepositoryManager()
        {
            return commonRepositoryManager;
        }

        public ConstManager GetConstManager(PACType pacType)
        {
            constManagers.TryGetValue(pacType, out ConstManager constManager);
            return constManager;
        }

        public ConstManager GetCommonConstManager()
        {
            return commonConstManager;
        }
    }
}
