using Autofac;
using BL.Constructor.Interface;
using BL.Constructor.Service;
using BL.Operations;
using BL.Operations.Interface;
using BL.RFHooks;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace DI.KernelImplementationRegistrator
{
    /// <summary>
    /// Builds the business logic's dependency injection container (MainDependencyInjectionContainer)
    /// with the shared operations and the modules of the product families this program carries.
    /// </summary>
    public static class KernelImplementationRegistrator
    {
        /// <summary>
        /// pacType is the PAC of the program that starts the business logic (RM for the client).
        /// </summary>
        public static void InitKernel(PACType pacType)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(RFHandlerFactory.Instance()).As<IRFHandlerFactory>();
            builder.RegisterInstance(CompileIntegration.SingleInstance).As<ICompileIntegration>();
            builder.RegisterInstance(MVOHandlerFactory.Instance()).As<IMVOHandlerFactory>();
            builder.RegisterInstance(MVOProvider.SingleInstance).As<IMVOProvider>();
            builder.RegisterInstance(OperationFactory.Instance).As<IOperations>();
            builder.RegisterModule<TALVINORModule>();
            MainDependencyInjectionContainer.Container = builder.Build();
        }
    }
}
