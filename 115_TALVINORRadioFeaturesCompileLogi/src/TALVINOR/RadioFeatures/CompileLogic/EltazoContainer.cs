/*
 * Builds a single Autofac container in the static constructor, so it is created once on first use
 * of the class. It combines the module's registrations with a source that can resolve unregistered
 * concrete types.
 */
using Autofac;
using Autofac.Core;
using Autofac.Features.ResolveAnything;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Utility.Validators;

namespace TALVINOR.RadioFeatures.CompileLogic
{
    public static class EltazoContainer
    {
        public static IContainer Container { get; }

        static EltazoContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterSource(new AnyConcreteTypeNotAlreadyRegisteredSource());
            builder.RegisterModule(new EltazoModule());
            Container = builder.Build();
        }
    }

    public class EltazoModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The validators keep Autofac's default lifetime, so each resolve returns a new
            // instance, unlike the encryptor below.
            builder.RegisterType<HmacSecretKeyValidator>().As<IHmacSecretKeyValidator>();
            builder.RegisterType<HmacInputTextValidator>().As<IHmacInputTextValidator>();

            builder.RegisterType<HMACEncryptor>().As<IEncryptor>().SingleInstance();  // Shared instance
        }
    }
}
