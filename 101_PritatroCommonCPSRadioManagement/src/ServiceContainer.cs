/*
 * Supplies the radio-management services through one facade. Each ServiceContainer checks the
 * runtime PAC identifier in its constructor and sets up a lazy holder for either the Pcr or the
 * Astro inner container, and every public getter reads through that holder. The inner containers
 * get a server accessor and device operation in the base constructor and pass that accessor to
 * each service they build; Pcr services also receive the Pcr validation service. RmServerCallback
 * receives server events from the service channel and reposts them to a caller-supplied
 * synchronization context before raising its delegate.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.ServiceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.Server.ServiceModel.CallBack;
using Pritatro.CommonCPS.RadioManagement.Events;
using System.ServiceModel;
using Microsoft.Practices.Prism;
using System.Threading;
using System.Windows;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.Common.CustomException;
using Pritatro.Common;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
      /// <summary>
      /// The PAC identifier is checked once per container. The Pcr case builds a Pcr lazy
      /// holder, any other case an Astro one, and all service getters below read through it.
      /// </summary>
      public class ServiceContainer : IServiceContainer
      {
            /// <summary>
            /// Set in the constructor but not evaluated until the first service getter runs, so the
            /// server accessor lookup and the device-operation choice in the base constructor are
            /// deferred until that point.
            /// </summary>
            private readonly Lazy<ServiceContainerBase> _serviceLazy;

            /// <summary>
            /// Private, so the Instance property is the only way to obtain a container.
            /// </summary>
            private ServiceContainer()
            {
                  // Any identifier other than PCR falls through to the Astro container.
                  if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                  {
                        _serviceLazy = new Lazy<ServiceContainerBase>(() => new PcrServiceContainer());
                        // The return keeps the Astro assignment below from replacing the Pcr
                        // holder; because the field is readonly, both assignments have to stay
                        // inside the constructor.
                        return;
                  }

                  _serviceLazy = new Lazy<ServiceContainerBase>(() => new AstroServiceContainer());
            }

            /// <summary>
            /// The first read creates the inner container; Lazy built from a factory uses its
            /// default thread-safe mode, so concurrent first reads still build only one.
            /// </summary>
            private ServiceContainerBase Service => _serviceLazy.Value;

            /// <summary>
            /// Builds a new container on every read, so each read repeats the PAC check and starts
            /// with an unbuilt inner container; keep the returned reference to reuse the same inner
            /// container.
            /// </summary>
            public static IServiceContainer Instance => new ServiceContainer();
 
            #region IServiceContainer Members

            public IDataProviderService DataProviderService => Service.DataProviderService;

            public IGroupService GroupService => Service.GroupService;

            public IIpProgramSystemService IpProgramSystemService => Service.IpProgramSystemService;

            public IQueryGroupService QueryGroupService => Service.QueryGroupService;

            public IQueryService QueryService => Service.QueryService;

            public IDbMigrationService DbMigrationService => Service.DbMigrationService;

            /// <summary>
            /// Method-based getters dispatch to the Pcr or Astro override, while the property-based
            /// getters above use the shared base implementations.
            /// </summary>
            public IPackageManagementService PackageManagementService => Service.GetPackageManagementService();

            public IDeviceService RadioService => Service.GetRadioService();

            public IConfigurationService ConfigurationService => Service.GetConfigurationService();

            public ISingleRadioOperationService SingleRadioOperationService => Service.GetSingleRadioOperationService();

            public IRadioDetailService RadioDetailService => Service.GetRadioDetailService();

            public ITemplateService TemplateService => Service.GetTemplateService();

            public IValidationServiceBase ValidationService => Service.GetValidationService();

            /// <summary>
            /// The as cast yields null when the inner container is the Astro one, so these key and
            /// system services are null for any identifier other than PCR.
            /// </summary>
            public IPcrSystemService PcrSystemService => (Service as PcrServiceContainer)?.PcrSystemService;

            public IOtapKeyService OtapKeyService => (Service as PcrServiceContainer)?.OtapKeyService;

            public IPrivacyKeyService PrivacyKeyService => (Service as PcrServiceContainer)?.PrivacyKeyService;

            public IPreSharedKeyService PreSharedKeyService => (Service as PcrServiceContainer)?.PreSharedKeyService;

            public IRasKeyService RasKeyService => (Service as PcrServiceContainer)?.RasKeyService;

            public ISymmetricKeyService SymmetricKeyService => (Service as PcrServiceContainer)?.SymmetricKeyService;

            public IRadioLicenseService RadioLicenseService => Service.GetRadioLicenseService();

            public ILicenseService AppLicenseService => Service.GetAppLicenseService();

            public IManageRadioLicenseService ManageRadioLicenseService => Service.GetManageRadioLicenseService();

            /// <summary>
            /// Built by the base class for both variants, from whatever validation and radio
            /// license services the active variant returns.
            /// </summary>
            public IManageRadioLicenseService ManagePcrCmscLicenseService => Service.GetPcrManageCmscLicenseService();

            public IDeviceOperation DeviceOperation => Service.DeviceOperation;

            public ISacRecordService SacRecordService => Service.SacRecordService;

            public ITgsaRecordService TgsaRecordService => Service.TgsaRecordService;

            public IDbUpgradeService DbUpgradeService => Service.DbUpgradeService;

            public IRmWidePermissionService RmWidePermissionService => Service.RmWidePermissionService;

            public IRadioPermissionService RadioPermissionService => Service.RadioPermissionService;

            public IShareableSetPermissionService ShareableSetPermissionService => Service.ShareableSetPermissionService;

            public IConfigurationPermissionService ConfigurationPermissionService => Service.ConfigurationPermissionService;

            #endregion IServiceContainer Members

            #region  ServiceContainerBase

            /// <summary>
            /// Holds the server accessor and device operation plus one protected field per service.
            /// The property getters fall back to a newly constructed service whenever the matching
            /// field is null, which produces a new instance on every read in that case.
            /// </summary>
            private abstract class ServiceContainerBase
            {
                  protected IServerAccessor serverAccessor;

                  protected IDeviceService radioService;

                  protected IRadioDetailService radioDetailService;

                  protected ITemplateService templateService;

                  protected IPackageManagementService packageManagementService;

                  protected IValidationServiceBase validationService;

                  protected IRadioLicenseService radioLicenseService;

                  protected IManageRadioLicenseService manageRadioLicenseService;

                  protected IDeviceOperation deviceOperation;

                  protected ILicenseService licenseService;

                  protected IGroupService groupService;

                  protected IIpProgramSystemService ipProgramSystemService;

                  protected IQueryGroupService queryGroupService;

                  protected IQueryService queryService;

                  protected IDbMigrationService dbMigrationService;

                  protected ISacRecordService sacRecordService;

                  protected ITgsaRecordService tgsaRecordService;

                  protected IDbUpgradeService dbUpgradeService;

                  protected IRmWidePermissionService _rmWidePermissionService;

                  protected IRadioPermissionService _radioPermissionService;

                  protected IShareableSetPermissionService _shareableSetPermissionService;

                  protected IConfigurationPermissionService _configurationPermissionService;

                  private IDataProviderService _dataService;
                 

                  /// <summary>
                  /// Each abstract getter is what the method-based ServiceContainer properties
                  /// call, so a new variant has to decide for each one whether to build a service
                  /// or return its field.
                  /// </summary>
                  public abstract ILicenseService GetAppLicenseService();
                  public abstract IDeviceService GetRadioService();

                  public abstract IPackageManagementService GetPackageManagementService();

                  public abstract IRadioDetailService GetRadioDetailService();

                  public abstract ITemplateService GetTemplateService();

                  public abstract IValidationServiceBase GetValidationService();

                  public abstract IRadioLicenseService GetRadioLicenseService();

                  public abstract IManageRadioLicenseService GetManageRadioLicenseService();

                  protected ServiceContainerBase()
                  {
                        // This accessor is handed to every service this inner container
                        // constructs.
                        serverAccessor = ServerAccessor.GetInstance(true, false);
                        // The CPS Lite device operation is chosen only when both cloud-plugin mode
                        // and CPS Lite are set; every other combination uses
                        // ConfigDeviceOperation.
                        if (RuntimeInfo.OperationMode == OperationMode.CloudPlugin && RuntimeInfo.CPSLite)
                        {
                              deviceOperation = new CpsLiteConfigDeviceOperation(serverAccessor);
                        }
                        else
                        {
                              deviceOperation = new ConfigDeviceOperation(serverAccessor);
                        }
                  }

                  /// <summary>
                  /// Unlike the other services, the data provider is constructed without the server
                  /// accessor.
                  /// </summary>
                  public IDataProviderService DataProviderService => _dataService ?? new DataProviderService();

                  public IGroupService GroupService => groupService ?? new GroupService(serverAccessor);

                  public IIpProgramSystemService IpProgramSystemService => ipProgramSystemService ?? new IpProgramSystemService(serverAccessor);

                  public IQueryGroupService QueryGroupService => queryGroupService ?? new QueryGroupService(serverAccessor);

                  public IQueryService QueryService => queryService ?? new QueryService(serverAccessor);

                  public IDbMigrationService DbMigrationService => dbMigrationService ?? new DbMigrationService(serverAccessor);

                  public IDeviceOperation DeviceOperation => deviceOperation;

                  public ISacRecordService SacRecordService => sacRecordService ?? new SacRecordService(serverAccessor);

                  public ITgsaRecordService TgsaRecordService => tgsaRecordService ?? new TgsaRecordService(serverAccessor);

                  public IDbUpgradeService DbUpgradeService => dbUpgradeService ?? new DbUpgradeService(serverAccessor);

                  public IRmWidePermissionService RmWidePermissionService => _rmWidePermissionService ?? new RmWidePermissionService(serverAccessor);

                  public IRadioPermissionService RadioPermissionService => _radioPermissionService ?? new RadioPermissionService(serverAccessor);

                  public IShareableSetPermissionService ShareableSetPermissionService => _shareableSetPermissionService ?? new ShareableSetPermissionService(serverAccessor);

                  public IConfigurationPermissionService ConfigurationPermissionService => _configurationPermissionService ?? new ConfigurationPermissionService(serverAccessor);


                  /// <summary>
                  /// The as cast passes null for the validation argument when the variant's
                  /// validation service does not implement IPcrValidationService, for example when
                  /// the Astro field is null.
                  /// </summary>
                  public IManageRadioLicenseService GetPcrManageCmscLicenseService()
                  {
                        return new PcrManageCmscLicenseService(serverAccessor, GetValidationService() as IPcrValidationService, GetRadioLicenseService());
                  }



                  /// <summary>
                  /// This and the single-radio operation getter return a fresh parameterless
                  /// service on every call, with no field fallback.
                  /// </summary>
                  internal IConfigurationService GetConfigurationService()
                  {
                        return new ConfigurationService();
                  }

                  internal ISingleRadioOperationService GetSingleRadioOperationService()
                  {
                        return new SingleRadioOperationService();
                  }
            }
            /// <summary>
            /// Astro overrides return the protected fields as they stand and construct nothing, so
            /// each result is whatever the field holds, including null.
            /// </summary>
            private class AstroServiceContainer : ServiceContainerBase
            {
                  private ISystemKeyService _systemKeyService;

                  public override IDeviceService GetRadioService()
                  {
                        return radioService;
                  }

                  public override IRadioDetailService GetRadioDetailService()
                  {
                        return radioDetailService;
                  }

                  public override ITemplateService GetTemplateService()
                  {
                        return templateService;
                  }

                  public override IValidationServiceBase GetValidationService()
                  {
                        return validationService;
                  }

                  public override IPackageManagementService GetPackageManagementService()
                  {
                        return packageManagementService;
                  }

                  public override IRadioLicenseService GetRadioLicenseService()
                  {
                        return radioLicenseService;
                  }

                  public override IManageRadioLicenseService GetManageRadioLicenseService()
                  {
                        return manageRadioLicenseService;
                  }
                  public override ILicenseService GetAppLicenseService()
                  {
                        return licenseService;
                  }
            }

            /// <summary>
            /// Pcr overrides construct a Pcr service whenever the field is null. Most pass
            /// GetValidationService() cast to IPcrValidationService, and that cast succeeds for
            /// PcrValidationService because it implements that interface.
            /// </summary>
            private class PcrServiceContainer : ServiceContainerBase
            {
                  private IOtapKeyService _otapKeyService;
                  private IPrivacyKeyService _privacyKeyService;
                  private IRasKeyService _rasKeyService;
                  private ISymmetricKeyService _symmetricKeyService;
                  private IPcrSystemService _pcrSystemService;
                  private IPreSharedKeyService _preSharedKeyService;

                  public override IDeviceService GetRadioService()
                  {
                        // Obtains its validation and template services through the getters, so
                        // with null fields each radio service is given its own newly built
                        // instances of both.
                        return radioService ?? new PcrRadioService(serverAccessor, GetValidationService() as IPcrValidationService, GetTemplateService() as IPcrTemplateService);
                  }

                  public override IRadioDetailService GetRadioDetailService()
                  {
                        return radioDetailService ?? new PcrRadioDetailService(serverAccessor, GetValidationService() as IPcrValidationService);
                  }

                  public override ITemplateService GetTemplateService()
                  {
                        // The template service depends only on the accessor and the validation
                        // service, so building it here cannot recurse back into GetRadioService.
                        return templateService ??
                               new PcrTemplateService(serverAccessor, GetValidationService() as IPcrValidationService);
                  }

                  public override IPackageManagementService GetPackageManagementService()
                  {
                        return packageManagementService ??
                               new PcrFirmwarePackageService(serverAccessor);
                  }

                  /// <summary>
                  /// Every other Pcr getter depends on this one; with a null field each of them
                  /// receives a separate PcrValidationService instance.
                  /// </summary>
                  public override IValidationServiceBase GetValidationService()
                  {
                        return validationService ?? new PcrValidationService(serverAccessor);
                  }

                  public override IRadioLicenseService GetRadioLicenseService()
                  {
                        return radioLicenseService ??
                               new PcrRadioLicenseService(serverAccessor, GetValidationService() as IPcrValidationService);
                  }

                  /// <summary>
                  /// Passes the result of GetRadioLicenseService, so with null fields a second
                  /// validation service is also built for the nested license service.
                  /// </summary>
                  public override IManageRadioLicenseService GetManageRadioLicenseService()
                  {

                        // The identifier is checked again here; for any other identifier null is
                        // returned instead of a license service.
                        if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                        {
                              return manageRadioLicenseService ??
                                     new PcrManageRadioLicenseService(serverAccessor, GetValidationService() as IPcrValidationService, GetRadioLicenseService());
                        }
                        return null;
                  }

                  /// <summary>
                  /// These key services are reached only through the as casts in ServiceContainer,
                  /// and each takes the same accessor plus a Pcr validation service.
                  /// </summary>
                  public IOtapKeyService OtapKeyService => _otapKeyService ?? new OtapKeyService(serverAccessor, GetValidationService() as IPcrValidationService);

                  public IPrivacyKeyService PrivacyKeyService => _privacyKeyService ?? new PrivacyKeyService(serverAccessor, GetValidationService() as IPcrValidationService);

                  public IRasKeyService RasKeyService => _rasKeyService ?? new RasKeyService(serverAccessor, GetValidationService() as IPcrValidationService);

                  public ISymmetricKeyService SymmetricKeyService => _symmetricKeyService ?? new SymmetricKeyService(serverAccessor, GetValidationService() as IPcrValidationService);

                  public IPcrSystemService PcrSystemService => _pcrSystemService ?? new PcrSystemService(serverAccessor, GetValidationService() as IPcrValidationService);

                  public IPreSharedKeyService PreSharedKeyService => _preSharedKeyService ?? new PreSharedKeyService(serverAccessor, GetValidationService() as IPcrValidationService);

                  public override ILicenseService GetAppLicenseService()
                  {
                        // Unlike the Astro variant, the Pcr container supplies a license service
                        // even when the field is null.
                        return licenseService ?? new PcrLicenseService(serverAccessor);
                  }
            }

            #endregion  ServiceContainerBase
      }

      /// <summary>
      /// With UseSynchronizationContext set to false the service channel does not marshal callbacks
      /// itself, so OnServerEvent runs on a channel thread and does its own marshalling through the
      /// stored context.
      /// </summary>
      [CallbackBehavior(UseSynchronizationContext = false)]
      public class RmServerCallback : IServerCallback
      {
            /// <summary>
            /// A public delegate field rather than an event; it is read inside the posted callback,
            /// so the handlers present when the callback runs on the context are the ones invoked.
            /// </summary>
            public ServerEventHandler ServerEventArrived;

            private readonly SynchronizationContext synchronizationContext;

            /// <summary>
            /// A null context makes OnServerEvent ignore every incoming event.
            /// </summary>
            public RmServerCallback(SynchronizationContext synchronizationContext)
            {

                  this.synchronizationContext = synchronizationContext;
            }

            public void OnServerEvent(ClientEventInfo e)
            {

                  // Post queues the callback and returns without waiting, so the channel thread is
                  // not blocked by handlers; the event argument is captured by the lambda.
                  if (synchronizationContext != null)
                        synchronizationContext.Post(
                              a =>
                              {

                                    // Handlers run on the context's thread; when none are
                                    // subscribed at that moment the event is discarded.
                                    if (ServerEventArrived != null)
                                          ServerEventArrived(e);
                              }, null);
            }
      }
}
