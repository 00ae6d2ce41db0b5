/*
 * Provides the shared services that commands use, each through a property that fetches its default
 * from a factory or static instance on first read. The property stores that object and returns the
 * stored one on later reads. Any property can be replaced through its setter, and assigning null
 * makes the next read fetch the default again. The performance measurer works differently: it has
 * no default, stays null until UpdatePerformanceMeasurer sets it, and subclasses extend that
 * method to pass the new measurer on.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using RMCBLL;
    using RMCBLL.Interfaces;

    public class InternalInstances : IInternalInstances
    {
        private IInteraction _interaction;
        private ILocalService _localService;
        private IPcrLocalService _pcrLocalService;
        private IValidationUiServiceBase _uiValidateService;
        private IConfigEditorService _configEditorService;
        private SharedServices.IServerAccessor _serverAccessor;
        private IServiceContainer _serviceContainer;
        private IRadioFeatureOperation _radioFeatureOperation;
        private IEditorOperations _editorOperations;
        private IFeatureOperations _featureOperation;

        public IInteraction Interaction
        {
            get => _interaction ?? (_interaction = InteractionFactory.GetInstance());
            set => _interaction = value;
        }

        public ILocalService LocalService
        {
            get => _localService ?? (_localService = LocalServiceProxy.GetInstance().LocalService);
            set => _localService = value;
        }
        public IPcrLocalService PcrLocalService
        {
            // Casts the local service object to IPcrLocalService, so reading this throws
            // InvalidCastException if that object lacks the interface. The two properties are
            // cached separately, so assigning LocalService does not change this one.
            get => _pcrLocalService ?? (_pcrLocalService = (IPcrLocalService)LocalServiceProxy.GetInstance().LocalService);
            set => _pcrLocalService = value;
        }
        public IValidationUiServiceBase UiValidateService
        {
            get => _uiValidateService ??(_uiValidateService = RadioManagement.LocalService.ValidationServiceFactory.Instance.UIValidateService);
            set => _uiValidateService = value;
        }

        public IConfigEditorService ConfigEditorService
        {
            get => _configEditorService ?? (_configEditorService = ConfigManagement.ConfigEditorServiceFactory.Instance);
            set => _configEditorService = value;
        }

        /// <summary>
        /// Null until UpdatePerformanceMeasurer is called; only that method can change it.
        /// </summary>
        public IPerformanceMeasurer PerformanceMeasurer { get; private set; }

        public SharedServices.IServerAccessor ServerAccessor
        {
            get => _serverAccessor ?? (_serverAccessor = SharedServices.ServerAccessor.GetInstance(true));
            set => _serverAccessor = value;
        }

        public IServiceContainer ServiceContainer
        {
            get => _serviceContainer ?? (_serviceContainer = SharedServices.ServiceContainer.Instance);
            set => _serviceContainer = value;
        }

        public IRadioFeatureOperation RadioFeatureOperation
        {
            get => _radioFeatureOperation ?? (_radioFeatureOperation = RadioFeatureOperationFactory.GetInstance());
            set => _radioFeatureOperation = value;
        }


        public IEditorOperations EditorOperations
        {
            get => _editorOperations ?? (_editorOperations = RMCBLLFactory.Get_EditorOperations_SingleInstance());
            set => _editorOperations = value;
        }

        public IFeatureOperations FeatureOperations
        {
            get => _featureOperation ?? (_featureOperation = RMCBLLFactory.Get_FeatureOperations_SingleInstance());
            set => _featureOperation = value;
        }
        /// <summary>
        /// Virtual so CpsInternalInstances can forward the measurer to its progress bar service
        /// after it is stored here.
        /// </summary>
        public virtual void UpdatePerformanceMeasurer(IPerformanceMeasurer performanceMeasurer)
        {
            this.PerformanceMeasurer = performanceMeasurer;
        }
    }
}
