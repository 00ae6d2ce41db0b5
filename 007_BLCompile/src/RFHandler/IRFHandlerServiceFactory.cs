using System;
using System.Collections.Concurrent;
using System.Linq;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Definitions.RFHandler
{
    /// <summary>
    /// The RF handlers the compile engine needs for one product family.
    /// </summary>
    public interface IRFHandlerService
    {
        RepositoryManager GetRepositoryManager();

        CompileManager GetCompileManager();
    }

    /// <summary>
    /// Hands out the RF handler service of a product family, once per family. RFHandlerFactory
    /// gives the repository managers: the program's factory unless another is set before the
    /// first compile.
    /// </summary>
    public class IRFHandlerServiceFactory
    {
        private readonly ConcurrentDictionary<ProductFamily, IRFHandlerService> services = new ConcurrentDictionary<ProductFamily, IRFHandlerService>();

        public static IRFHandlerServiceFactory Instance { get; } = new IRFHandlerServiceFactory();

        public IRFHandlerFactory RFHandlerFactory { get; set; } = BL.RFHooks.RFHandlerFactory.Instance();

        public IRFHandlerService GetRFHandlerService(ProductFamily productFamily)
        {
            if (RFHandlerFactory == null)
            {
                throw new InvalidOperationException("IRFHandlerServiceFactory has no RF handler factory");
            }

            return services.GetOrAdd(productFamily, pf => new RFHandlerService(pf, RFHandlerFactory));
        }

        /// <summary>
        /// The compile manager is the family's CompileManager class in its compile logic
        /// assemblies, made with the RF handler factory and given the family's repository.
        /// </summary>
        private class RFHandlerService : IRFHandlerService
        {
            private readonly ProductFamily productFamily;
            private readonly IRFHandlerFactory rfHandlerFactory;
            private readonly Lazy<CompileManager> compileManager;

            internal RFHandlerService(ProductFamily productFamily, IRFHandlerFactory rfHandlerFactory)
            {
                this.productFamily = productFamily;
                this.rfHandlerFactory = rfHandlerFactory;
                compileManager = new Lazy<CompileManager>(CreateCompileManager);
            }

            public RepositoryManager GetRepositoryManager()
            {
                return rfHandlerFactory.GetRepositoryManager(productFamily.Convert());
            }

            public CompileManager GetCompileManager()
            {
                return compileManager.Value;
            }

            private CompileManager CreateCompileManager()
            {
                RepositoryManager repositoryManager = GetRepositoryManager();
                Type type = (repositoryManager.GetCompileLogicAssemlies() ?? Enumerable.Empty<System.Reflection.Assembly>())
                    .SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => t.IsClass && !t.IsAbstract && typeof(CompileManager).IsAssignableFrom(t));
                if (type == null)
                {
                    throw new InvalidOperationException("No compile manager for " + productFamily);
                }

                var manager = (CompileManager)Activator.CreateInstance(type, rfHandlerFactory);
                manager.SetRepositoryManager(repositoryManager);
                return manager;
            }
        }
    }
}
