/*
 * Collects every service a client works with behind read-only properties, so code asks one
 * container for each service instead of building it. Each member has only a getter, and the
 * contract does not say whether repeated reads return the same instance.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The services of the PAC in use, each reached through ServiceContainer.Instance.
    /// </summary>
    public interface IServiceContainer
    {
        IDataProviderService DataProviderService { get; }
        IGroupService GroupService { get; }
        IIpProgramSystemService IpProgramSystemService { get; }
        IQueryGroupService QueryGroupService { get; }
        IQueryService QueryService { get; }
        IDbMigrationService DbMigrationService { get; }
        IPackageManagementService PackageManagementService { get; }
        /// <summary>
        /// RadioService has type IDeviceService; the property name and type differ, so search by
        /// type when tracing radio calls.
        /// </summary>
        IDeviceService RadioService { get; }
        IConfigurationService ConfigurationService { get; }
        ISingleRadioOperationService SingleRadioOperationService { get; }
        IRadioDetailService RadioDetailService { get; }
        ITemplateService TemplateService { get; }
        IValidationServiceBase ValidationService { get; }
        IPcrSystemService PcrSystemService { get; }
        IOtapKeyService OtapKeyService { get; }
        IPrivacyKeyService PrivacyKeyService { get; }
        IPreSharedKeyService PreSharedKeyService { get; }
        /// <summary>
        /// IRasKeyService adds nothing to IKeyService; it is declared separately so it can be given
        /// its own property here.
        /// </summary>
        IRasKeyService RasKeyService { get; }
        ISymmetricKeyService SymmetricKeyService { get; }
        IRadioLicenseService RadioLicenseService { get; }
        /// <summary>
        /// AppLicenseService is typed ILicenseService, which keeps it apart from
        /// RadioLicenseService and the two IManageRadioLicenseService members.
        /// </summary>
        ILicenseService AppLicenseService { get; }
        IManageRadioLicenseService ManageRadioLicenseService { get; }
        /// <summary>
        /// ManageRadioLicenseService and ManagePcrCmscLicenseService share the type
        /// IManageRadioLicenseService, so an implementer may return two different objects of one
        /// type.
        /// </summary>
        IManageRadioLicenseService ManagePcrCmscLicenseService { get; }
        IDeviceOperation DeviceOperation { get; }
        ISacRecordService SacRecordService { get; }
        ITgsaRecordService TgsaRecordService { get; }
        IDbUpgradeService DbUpgradeService { get; }
        IRmWidePermissionService RmWidePermissionService { get; }
        IRadioPermissionService RadioPermissionService { get; }
        IShareableSetPermissionService ShareableSetPermissionService { get; }
        IConfigurationPermissionService ConfigurationPermissionService { get; }
    }
}
