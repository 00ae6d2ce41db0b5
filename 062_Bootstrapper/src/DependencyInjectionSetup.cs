/*
 * Builds the application's service provider from the bootstrapper service passed in. The UI view
 * models and most services are transient, so each resolve creates a new instance. The event
 * aggregator, environment, localization, hardware checker, process runner, restart service and
 * bootstrapper service are singletons shared for the provider's lifetime. The caller's
 * bootstrapper service is registered as an existing instance rather than being constructed by the
 * container.
 */
using Bootstrapper.Services;
using Bootstrapper.Services.Abstractions;
using Bootstrapper.Services.System;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Services.Abstractions;
using Bootstrapper.UI.Services;
using Bootstrapper.UI.Services.Abstractions;
using BootstrapperApp.Handlers.FolderHandler;
using BootstrapperApp.Installer;
using BootstrapperApp.InstallerSequence;
using BootstrapperApp.ViewModel;
using BootstrapperApp.ViewModel.Factory;
using Caliburn.Micro;
using Microsoft.Extensions.DependencyInjection;
using System;
using IProcessRunner = Bootstrapper.UI.Services.Abstractions.IProcessRunner;

namespace Bootstrapper
{
public static class DependencyInjectionSetup
{
    public static IServiceProvider CreateServiceProvider(IBootstrapperService bootstrapperService)
    {
        var services = new ServiceCollection();

        #region MainWindow and ViewModels

        // A singleton, so every view model resolves the same aggregator, and events published by
        // one reach subscribers in the others.
        services.AddSingleton<IEventAggregator, EventAggregator>();

        services.AddTransient<ILicenseViewModelFactory, LicenseViewModelFactory>();

        services.AddTransient<WelcomeViewModel>();
        services.AddTransient<LanguagesViewModel>();
        services.AddTransient<ComponentsViewModel>();
        services.AddTransient<SystemInfoViewModel>();
        services.AddTransient<FeaturesViewModel>();
        services.AddTransient<DestinationViewModel>();
        services.AddTransient<SummaryViewModel>();
        services.AddTransient<InstallationViewModel>();
        services.AddTransient<FinishViewModel>();

        #endregion

        #region Sequence and Services

        // Three implementations share one interface. Resolving
        // IEnumerable<IInstallerSequenceBuilder> yields all three in this order, while resolving
        // the single interface yields the last one registered.
        services.AddTransient<IInstallerSequenceBuilder, CpsInstallerSequenceBuilder>();
        services.AddTransient<IInstallerSequenceBuilder, DefaultInstallerSequenceBuilder>();
        services.AddTransient<IInstallerSequenceBuilder, RcInstallerSequenceBuilder>();

        services.AddTransient<InstallerSequenceProvider>();
        services.AddTransient<Shared.Services.IIoService, BootstrapperApp.Services.IOService.IOService>();
        services.AddTransient<Shared.Services.IDialogService, BootstrapperApp.Services.DialogService.DialogService>();
        services.AddTransient<Shared.Services.Abstractions.ISystemInfoCreator, Services.SystemInfoCreator>();
        services.AddSingleton<IEnvironmentService, EnvironmentService>();
        services.AddTransient<Services.Abstractions.IRegistryService, RegistryService>();
        services.AddTransient<Shared.Services.ISystemInfoService, Services.System.SystemInfoService>();
        services.AddTransient<IFileSystemService, FileSystemService>();
        services.AddTransient<IWmiService, WmiService>();
        services.AddTransient<ILogService, LogService>();
        services.AddTransient<IFileHandler, FileHandler>();
        services.AddTransient<IFolderHandler, FolderHandler>();
        services.AddSingleton<ILocalizationService, BootstrapperApp.LocalizationManager.LocalizationManager>();
        services.AddSingleton<IHardwareChecker, HardwareChecker>();
        // Registered as the given instance; the container returns that exact object and does not
        // construct one.
        services.AddSingleton<IBootstrapperService>(bootstrapperService);
        services.AddSingleton<IProcessRunner, ProcessRunner>();
        services.AddSingleton<IRestartService, Services.System.RestartService>();
        services.AddTransient<IEngineManager, EngineManager>();

        #endregion


        // Registrations added after this call have no effect on the returned provider.
        return services.BuildServiceProvider();
    }
}
}
