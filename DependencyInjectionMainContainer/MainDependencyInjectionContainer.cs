using System;
using Autofac;

namespace DependencyInjectionMainContainer
{
    /// <summary>
    /// The process-wide container. The program's start-up builds the Autofac container (the family
    /// modules of DI.KernelImplementationRegistrator) and hands it in through Container; the BL
    /// parts then resolve their services from it by type.
    /// </summary>
    public static class MainDependencyInjectionContainer
    {
        public static IContainer Container { get; set; }

        public static T GetInstance<T>()
        {
            if (Container == null)
            {
                throw new InvalidOperationException("The main dependency injection container is not built yet.");
            }

            return Container.Resolve<T>();
        }
    }
}
