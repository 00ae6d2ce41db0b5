/*
 * Autofac module for the Astro PAC family: two objects built at registration time are keyed by
 * PACType.Astro, and the other types each become one container-wide shared instance.
 */
using Autofac;
using Autofac.Builder;
using ASTRO.ConfigurationEditor.SpecialOperations;
using ASTRO.CMDBLL.SpecialLogic;
using ASTRO.Operations.PacSpecialLogic;
using BL.RadioDataTranporter.Interface;
using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RadioDataOperation;
using ASTRO.SpecialFeatures;
using Autofac.Features.AttributeFilters;
using BL.Constructor.ModelTiering;
using BL.RFHooks;
using BL.Operations.Interface;
using ASTRO.SpecialFeatures.Flashport;

namespace DI.KernelImplementationRegistrator
{
    class AstroModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The transporter is created once here, and consumers must resolve it by key, for
            // example ResolveKeyed<IRadioDataTransporter>(PACType.Astro), since it is not
            // registered unkeyed.
            builder.RegisterInstance(RadioDataTransporter.CreateInstance(PACType.Astro)).Keyed<IRadioDataTransporter>(PACType.Astro);
            builder.RegisterInstance(new MVOHandler(PACType.Astro, RFHandlerFactory.Instance())).Keyed<IMVOHanlder>(PACType.Astro);

            #region ASTRO SpecialFeatures Handling
            // Using AsSelf plus As with SingleInstance makes the concrete class and its interface
            // resolve to the same object.
            builder.RegisterType<ASTROSpecialOperations>().AsSelf().As<IASTROSpecialOperations>().SingleInstance();
            builder.RegisterType<ASTROSpecialFeatures>().AsSelf().As<IASTROSpecialFeatures>().SingleInstance();
            // WithAttributeFiltering lets attribute filters such as KeyFilter on constructor
            // parameters pick keyed registrations.
            builder.RegisterType<FlashPortImp>().AsSelf().As<IFlashPort>().WithAttributeFiltering().SingleInstance();
            builder.RegisterType<MVO_Feature>().AsSelf().As<IMVO_Feature>().WithAttributeFiltering().SingleInstance();
            #endregion

            builder.RegisterType<SpecialLogicManager>().SingleInstance();
            builder.RegisterType<PacSpecialLogicImp>().WithAttributeFiltering().SingleInstance();
        }
    }
}
