/*
 * Autofac module that registers the command handler types and binds service interfaces to
 * instances returned by static accessors and factories. Each Register lambda uses Autofac's
 * default per-dependency lifetime. The lambda runs on every resolve and returns whatever its
 * accessor gives, instead of letting the container construct a new object.
 */
using Autofac;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;

namespace Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule
{
    public class CommandHandlerModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Binds IInstanceResolver to InstanceResolver's own static instance, so resolving it
            // from the container that InstanceResolver builds returns that same resolver.
            builder.Register<IInstanceResolver>(c => InstanceResolver.GetInstance).As<IInstanceResolver>();
            builder.RegisterType<PcrCommandHandler>();
            builder.RegisterType<ConvertRadioInBackgroundCommand>();
            builder.Register<IBatchOpManager>(c => BatchOpManager.Instance).As<IBatchOpManager>();
            builder.Register<IValidationUiServiceBase>(c => ValidationServiceFactory.Instance.UIValidateService).As<IValidationUiServiceBase>();
            builder.Register<IServerAccessor>(c => ServerAccessor.GetInstance(true, false)).As<IServerAccessor>();
            builder.Register<IInteraction>(c => InteractionFactory.GetInstance()).As<IInteraction>();
            builder.Register<IServiceContainer>(c => ServiceContainer.Instance).As<IServiceContainer>();
            // Registered only under IMigrationOpUtility, so this lambda serves requests for the
            // interface, not for the concrete type.
            builder.Register<MigrationOpUtility>(c => MigrationOpUtility.Instance).As<IMigrationOpUtility>();
        }
    }
}
