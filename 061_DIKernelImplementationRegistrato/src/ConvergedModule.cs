/*
 * Autofac module that registers the Converged SpecialLogicManager as one container-wide shared
 * instance.
 */
using Autofac;
using Converged.CMDBLL.SpecialLogic;

namespace DI.KernelImplementationRegistrator
{
    class ConvergedModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SpecialLogicManager>().SingleInstance();
        }
    }
}
