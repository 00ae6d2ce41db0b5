namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
	using Autofac;
	using Pritatro.Common.Communication.Component;

	/// <summary>
	/// Registers the communication service and the device service manager it draws its services from.
	/// </summary>
	public class CommunicationServiceModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<DeviceServiceManager>().AsSelf().SingleInstance();
			builder.RegisterType<CommunicationService>().AsSelf().SingleInstance();
		}
	}
}
