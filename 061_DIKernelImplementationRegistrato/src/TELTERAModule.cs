using Autofac;
using TELTERA.CMDBLL.SpecialLogic;

namespace DI.KernelImplementationRegistrator
{
    /// <summary>
    /// Registers the TELTERA family's SpecialLogicManager as one shared instance.
    /// </summary>
    class TELTERAModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SpecialLogicManager>().SingleInstance();
        }
    }
}
