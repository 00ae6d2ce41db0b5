/*
 * Starts the radio management UI and its services. The bootstrapper's constructor stores the PAC
 * in RuntimeInfo, applies the language and makes sure a WPF Application exists. Run then builds
 * the MEF catalog and the shell, after which licensing and package services are chosen by PAC.
 * Database and business-layer cache setup run on a background worker while the shell is placed
 * into the host container. Last, an Autofac container builds the CommunicationService singleton,
 * which is published through CommunicationClient.Service.
 */
namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
	using System.ComponentModel;
	using System.ComponentModel.Composition.Hosting;
	using System.IO;
	using System.Windows;
	using System.Windows.Controls;
	using CommonBase;
	using Common;
	using ConfigurationEditor;
	using Autofac;
	using Pritatro.Common.Communication.Component;
	using Pritatro.Common.Communication.CommonUtil;
	using CommonCore;
	using Infrastructure;
	using Global;
	using LocalService;
	using Pritatro.Common.LogUtility;
	using Microsoft.Practices.Prism.MefExtensions;
	using Microsoft.Practices.Prism.Regions;
	using SharedServices;

	public class CpsBootstrapper : MefBootstrapper
	{
		/// <summary>
		/// Static so the static Dispose can reach the service that Launch resolved.
		/// </summary>
		private static CommunicationService _communicationService;
		private static readonly ILog _logger = LogManager.GetLogger(LoggerName.RMCLoggerName);

		public CpsBootstrapper(PACIdentifier pacIdentifier)
		{
			RuntimeInfo.PACIdentifier = pacIdentifier;
			RuntimeInfo.IsNotSetup = false; 
			RuntimeInfo.OperationMode = OperationMode.MainApp; // Set to Main APP by default. 
			// The user's saved language, else the program's own (en), before any view is made.
			AppLanguage.GetInstance(pacIdentifier).SetAppLanguage();
			// WPF allows one Application per AppDomain, and constructing one sets
			// Application.Current, so a MyCpsApp is made only when none exists.
			if (Application.Current == null)
			{
				new MyCpsApp();
			}
		}

		/// <summary>
		/// For testing
		/// </summary>
		/// <param name="pacIdentifier"></param>
		public static void LanuchForTestCase(PACIdentifier pacIdentifier)
		{
			// Sets only the PAC, without the UI, licensing or communication setup that Launch
			// does.
			RuntimeInfo.PACIdentifier = pacIdentifier;
		}

		public static bool Launch(object container, PACIdentifier pacIdentifier)
		{
			CpsBootstrapper cpsBootstrapper = new CpsBootstrapper(pacIdentifier);
			cpsBootstrapper.Run();
			// Runs after Run and before the worker starts, so CpsDbAccessClient.DBService is
			// already set when InitalizeDB runs on the worker.
			cpsBootstrapper.InitializeLicensing(pacIdentifier);
			cpsBootstrapper.InitializePackageService(pacIdentifier);

			BackgroundWorker bw = new BackgroundWorker();

			bw.DoWork += new DoWorkEventHandler(
				delegate(object sender, DoWorkEventArgs e)
				{
					CpsDbAccessClient.InitalizeDB();
					//Notify bll is using for cps
					LocalServiceProxy.GetInstance().LocalService.SetBllCpsMode(true);

					//Do all time consuming set up in BLL
					LocalServiceProxy.GetInstance().LocalService.InitBLLCache();
				}
			);

			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
				delegate(object sender, RunWorkerCompletedEventArgs e)
				{
					bw.Dispose();
					// A failed DB or BLL cache setup is logged and shown to the user.
					if (e.Error != null)
					{
						ExceptionHandler.Receive(e.Error, true);
					}
				}
			);

			// The worker runs alongside the rest of Launch, so the shell and the communication
			// service may be in place before database and cache setup finishes.
			bw.RunWorkerAsync();

			// A ContentControl's content is always replaced. An ElementHost gets the shell only if
			// it has no child yet, and other container types get nothing.
			if (container is ContentControl)
			{
				((ContentControl)container).Content = cpsBootstrapper.Shell;
			}
			else if (container is System.Windows.Forms.Integration.ElementHost)
			{
				if (((System.Windows.Forms.Integration.ElementHost)container).Child == null)
				{
					((System.Windows.Forms.Integration.ElementHost)container).Child = cpsBootstrapper.Shell as UIElement;
				}
			}

			var builder = new ContainerBuilder();
			builder
				.Register(v => new EltazoHandlerProvider(false))
				.As<IEltazoHandlerProvider>()
				.SingleInstance();
			builder.RegisterModule<CommunicationServiceModule>();
			// One CommunicationService per container. Its constructor throws for any PAC other
			// than PCR, so the Resolve below fails for those PACs.
			builder.RegisterType<CommunicationService>().AsSelf().SingleInstance();
			// PACs other than ASTRO and PCR get no PAC-specific module.
			switch (pacIdentifier)
			{
				case PACIdentifier.ASTRO:
					builder.RegisterModule<AstroCommunicationModule>();
					break;
				case PACIdentifier.PCR:
					builder.RegisterModule<PcrCommunicationModule>();
					break;
			}

			// Registered after the PAC module, so under Autofac's last-registration-wins rule this
			// module's registration wins for any service both register.
			builder.RegisterModule<VirtualCommunicationModule>();
			// Lets Autofac build any concrete type that has no explicit registration.
			builder.RegisterSource(new Autofac.Features.ResolveAnything.AnyConcreteTypeNotAlreadyRegisteredSource());
			var communicationContainer = builder.Build();

			_communicationService = communicationContainer.Resolve<CommunicationService>();
			CommunicationClient.Service = _communicationService;

			// Returns true on every path that does not throw.
			return true;
		}

		public static void Dispose()
		{
			// Does nothing if Launch never resolved the service.
			_communicationService?.Dispose();
		}

		protected override void ConfigureAggregateCatalog()
		{
			// Exports that MEF resolves, such as those CreateShell asks for, are found in the
			// assemblies added to this catalog.
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(ModuleConfigurationEditor).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(ModuleCommon).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(CpsBootstrapper).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(RadioManagementInfrastructure).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(CommonCore).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(RadioLicense.ModuleRadioLicense).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(ApplicationLicense.ModuleApplicationLicense).Assembly));
			base.AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(PreSharedKey.ModulePreSharedKey).Assembly));
		}

		protected override IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
		{
			var behaviors = base.ConfigureDefaultRegionBehaviors();
			// AddIfMissing leaves any behavior already registered under this key untouched.
			behaviors.AddIfMissing("AutoPopulateExportedViewsBehavior", typeof(AutoPopulateExportedViewsBehavior));

			return behaviors;
		}

		protected override DependencyObject CreateShell()
		{
			// Resolved first and discarded so the interaction service exists before the main view
			// is created.
			base.Container.GetExportedValue<CustomInteractionsService>();
			return base.Container.GetExportedValue<CpsMainView>();
		}

		private void InitializeLicensing(PACIdentifier pacIdentifier)
		{
			string log = null;
			// The license server comes from the local service, so LocalServiceProxy must be usable
			// by this point.
			var licServer = LocalServiceProxy.GetInstance().LocalService.GetLicenseServer();
			// PCR gets its own database service and log folder; every other PAC shares the default
			// ones.
			if (pacIdentifier == PACIdentifier.PCR)
			{
				CpsDbAccessClient.DBService = new CPSLicensingService.PcrDbAccessService();
				log = Path.Combine(
					System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
					@"Pritatro\MOTOTRBO CPS 2.0\Logs\Licensing");
			}
			else
			{
				CpsDbAccessClient.DBService = new CPSLicensingService.CpsDbAccessService();
				log = Path.Combine(
					System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
					@"Pritatro\CPS 2.0\Logs\Licensing");
			}

			commonLicensing.CommonLicenseInterface.InitializeLicensing(CpsDbAccessClient.CreateHostID(),
				commonLicensing.ApplicationType.CPS2_0_MAIN_APPLICATION, log, licServer);
		}

		private void InitializePackageService(PACIdentifier pacIdentifier)
		{
			// As with licensing, PCR gets its own package handling service and every other PAC
			// uses the default.
			if (pacIdentifier == PACIdentifier.PCR)
			{
				CpsPackageHandlingClient.PackageHandlingService = new PcrCpsPackageHandlingService();
			}
			else
			{
				CpsPackageHandlingClient.PackageHandlingService = new CpsPackageHandlingService();
			}
		}
	}
}
