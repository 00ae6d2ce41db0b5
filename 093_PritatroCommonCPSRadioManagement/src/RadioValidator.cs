using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Validator for RadioValidator
    /// </summary>
    internal class RadioValidator : IUIModelValidate
    {
        /// <summary>
        /// _serviceContainer
        /// </summary>
        private readonly IServiceContainer _serviceContainer;

        /// <summary>
        /// _serverAccessorProvider
        /// </summary>
        private readonly IServerAccessorProvider _serverAccessorProvider;

        /// <summary>
        /// Default constructor
        /// </summary>
        public RadioValidator()
        {
            // The default constructor binds to the process-wide container and its own accessor
            // provider.
            this._serviceContainer = ServiceContainer.Instance;
            this._serverAccessorProvider = new ServerAccessorProvider();
        }

        /// <summary>
        /// The constructor with substitute serviceContainer
        /// </summary>
        /// <param name="serviceContainer"></param>
        public RadioValidator(IServiceContainer serviceContainer)
        {
            // This lets callers supply another container, while the accessor provider is still
            // always a new ServerAccessorProvider.
            this._serviceContainer = serviceContainer;
            this._serverAccessorProvider = new ServerAccessorProvider();
        }

        #region IUIModelValidate members

        /// <summary>
        /// Validates the specified object.
        /// </summary>
        /// <param name="uiModel">The object.</param>
        /// <param name="e">The e.</param>
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            // A validation service is built from this instance's container and provider on each
            // call. A model that is not a RadioBase throws InvalidCastException, and e is ignored.
            ValidationServiceFactory.Create(this._serviceContainer, this._serverAccessorProvider)
                .UIValidateService.ValidateDeviceModel((RadioBase)uiModel);
        }

        #endregion
    }
}
