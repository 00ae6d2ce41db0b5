/*
 * Entry point of a WiX managed bootstrapper application with a WPF UI. Main hands a
 * WiXBoostrapperApp to ManagedBootstrapperApplication.Run. The engine then calls OnCreate, which
 * keeps the launch command and manifest data. It also calls Run, which builds the
 * dependency-injection container, creates the App, the shared model and the main window, asks the
 * engine to detect and pumps the WPF dispatcher. When the dispatcher stops, the model's Result
 * becomes the exit code passed to Engine.Quit, and the model sits in a static property so other
 * classes can reach it without this object.
 */
using WixToolset.BootstrapperApplicationApi;
using System.Windows;
using System.Windows.Threading;
using System.Linq;
using BootstrapperApp.Installer.BootstrapperService;
using Microsoft.Extensions.DependencyInjection;
using BootstrapperApp.ViewModel.Factory;
using BootstrapperApp.ViewModel;
using Caliburn.Micro;
using BootstrapperApp.Installer.InstallerManager;
using System;
using BootstrapperApp.Model;
using BootstrapperApp.Installer;
using BootstrapperApp.InstallerSequence;
using BootstrapperApp.Services.DialogService;
using BootstrapperApp.Services.IOService;
using BootstrapperApp.Installer.EngineManager;
using BootstrapperApp.SystemInfoCreator;
using HardwareInfoService.RegistryService;
using BootstrapperApp.Services.LogService;
using HardwareInfo;

namespace BootstrapperApp.Installer
{
    class Program
    {
        /// <summary>
        /// WPF requires a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static int Main()
        {
            // The install result reaches the engine through Engine.Quit in Run, not through this
            // return value.
            ManagedBootstrapperApplication.Run(new WiXBoostrapperApp());
            return 0;
        }
    }

    public class WiXBoostrapperApp : BootstrapperApplication
    {
        private Dispatcher _uiDispatcher;
        private IEngineManager _engineManager;
        private IServiceProvider _serviceProvider;

        public static IBootstrapperService SharedUIService { get; private set; }
        internal IBootstrapperApplicationData BaManifest { get; private set; }
        internal IBootstrapperCommand Command { get; private set; }
        internal IEngine Engine => engine;
        public static WiXBootstrapperModel WiXBaModel { get; private set; }
        internal Dispatcher Dispatcher { get; private set; }
        internal App App { get; private set; }

        protected override void Run()
        {
            engine.Log(LogLevel.Verbose, "Running the WiX BA.");
            // Stores the working directory in the engine variable InstallerDirectory, and false
            // marks the value as not formatted.
            Engine.SetVariableString("InstallerDirectory", System.IO.Directory.GetCurrentDirectory(), false);

            var services = new ServiceCollection();
            ConfigureServices(services);
            // The container is built before App and the main window, since both take services from
            // it.
            _serviceProvider = services.BuildServiceProvider();

            App = new App();
            App.SetServiceProvider(_serviceProvider);
            App.InitializeComponent();

            // Dispatcher.Run below pumps this same thread's queue.
            Dispatcher = Dispatcher.CurrentDispatcher;
            engine.Log(LogLevel.Verbose, $"Got dispatcher {Dispatcher.CheckAccess()}");

            WiXBaModel = new WiXBootstrapperModel(this);

            InitializeWindow();

            Engine.Detect();
            // Blocks until the dispatcher is shut down, so the code after it runs only at exit.
            Dispatcher.Run();

            int result = WiXBaModel.Result;
            // Unwraps a Win32 HRESULT by keeping its low 16 bits, so 0x80070005 becomes 5, while
            // other values pass unchanged.
            if ((result & 0xFFFF0000) == 0x80070000)
            {
                result &= 0xFFFF;
            }

            Engine.Quit(result);
        }

        protected override void OnCreate(CreateEventArgs args)
        {
            base.OnCreate(args);

            Command = args.Command;
            BaManifest = new BootstrapperApplicationData();
        }

        private void InitializeWindow()
        {
            var mainWindow = new BootstrapperApp.View.MainWindow();
            // SequenceProvider comes from the container, so ConfigureServices must have run;
            // Initialize follows the initializer, so the provider is already set when it runs.
            var mainViewModel = new MainViewModel { SequenceProvider = _serviceProvider.GetRequiredService<InstallerSequenceProvider>() };
            mainViewModel.Initialize();
            mainWindow.DataContext = mainViewModel;

            App.MainWindow = mainWindow;
        }

        /// <summary>
        /// AddTransient gives a new instance per resolve, while EventAggregator and HardwareChecker
        /// are singletons shared by every consumer.
        /// </summary>
        private void ConfigureServices(IServiceCollection services)
        {
            // Register EventAggregator as a singleton
            services.AddSingleton<IEventAggregator, EventAggregator>();

            // Register Factories
            services.AddTransient<ILicenseViewModelFactory, LicenseViewModelFactory>();

            // Register ViewModels with constructor injection
            services.AddTransient<WelcomeViewModel>();
            services.AddTransient<LanguagesViewModel>();
            services.AddTransient<ComponentsViewModel>();
            services.AddTransient<SystemInfoViewModel>();
            services.AddTransient<FeaturesViewModel>();
            services.AddTransient<DestinationViewModel>();
            services.AddTransient<SummaryViewModel>();
            services.AddTransient<InstallationViewModel>();
            services.AddTransient<FinishViewModel>();

            // Register Installer Sequence Builders
            services.AddTransient<IInstallerSequenceBuilder, CpsInstallerSequenceBuilder>();
            // Both builders share one interface, so resolving IEnumerable of it yields both in
            // this order, while a single resolve returns the last one,
            // DefaultInstallerSequenceBuilder.
            services.AddTransient<IInstallerSequenceBuilder, DefaultInstallerSequenceBuilder>();

            // Register InstallerSequenceProvider
            services.AddTransient<InstallerSequenceProvider>();

            // Register InstallerManager Dependencies
            services.AddTransient<IIOService, IOService>();
            services.AddTransient<IDialogService, DialogService>();
            services.AddTransient<ISystemInfoCreator, SystemInfoCreator.SystemInfoCreator>();
            services.AddTransient<IRegistryService, RegistryService>();
            services.AddTransient<ILogService, LogService>();
            services.AddSingleton<IHardwareChecker, HardwareChecker>();
        }
    }
}
