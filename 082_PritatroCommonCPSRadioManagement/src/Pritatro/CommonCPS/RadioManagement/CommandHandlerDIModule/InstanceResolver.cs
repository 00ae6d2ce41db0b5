/*
 * Process-wide Autofac container wrapper. The static GetInstance is created once, at type
 * initialization. It builds a container from CommandHandlerModule plus a source that resolves any
 * concrete type not already registered, and Resolve forwards to that container.
 */
using Autofac;
using Autofac.Features.ResolveAnything;

namespace Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule
{
    public class InstanceResolver : IInstanceResolver
    {
        private readonly IContainer _container;

        private InstanceResolver()
        {
            var builder = new ContainerBuilder();
            // Lets any concrete class whose constructor dependencies can be resolved be resolved
            // without its own registration.
            builder.RegisterSource(new AnyConcreteTypeNotAlreadyRegisteredSource());
            builder.RegisterModule<CommandHandlerModule>();
            _container = builder.Build();
        }

        public T Resolve<T>() where T : class
        {
            return _container.Resolve<T>();
        }

        public static IInstanceResolver GetInstance { get; } = new InstanceResolver();
    }
}
